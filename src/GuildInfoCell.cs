using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

/// <summary>
/// One row of the member list in the guild info view.
/// </summary>
public class GuildInfoCell : EnhancedScrollerCellView 
{
    public GuildInfoCellReference reference = null;

    private GuildMember member = null;

    public void Populate(GuildMember member, int index)
    {
        this.cellIdentifier = index.ToString();        
        this.member = member;        
        reference.memberName.text = this.member.Name;
        // Rank is the position in the list plus one, so data index 0 shows as "1.".
        reference.rank.text = (index + 1) + ".";
        reference.trophies.text = this.member.Trophies.ToString();
        // The role value must be a valid key in RoleNames or this lookup throws.
        reference.role.text = GuildConstants.RoleNames[this.member.Role];
    }

    public void GuildMemberCellClicked()
    {
    }

}
