/*
 * Shows one guild member as a list row with name, rank, trophies and role name, and lets a tap
 * start a friendly battle.
 */
using UnityEngine;
using UnityEngine.UI;
using EnhancedUI.EnhancedScroller;

public class GuildInfoCell : EnhancedScrollerCellView 
{
    public GuildInfoCellReference reference = null;

    private GuildMember member = null;

    public void Populate(GuildMember member, int index)
    {
        // The row index is both the cell identifier and the rank source; index 0 shows "1.".
        this.cellIdentifier = index.ToString();        
        this.member = member;        
        reference.memberName.text = this.member.Name;
        reference.rank.text = (index + 1) + ".";
        reference.trophies.text = this.member.Trophies.ToString();
        // Role is used as a key into RoleNames to get the shown name.
        reference.role.text = GuildConstants.RoleNames[this.member.Role];
    }

    /// <summary>
    /// A tap on another member of the player's own guild challenges that member to a friendly battle.
    /// </summary>
    public void GuildMemberCellClicked()
    {
        UserProfile profile = UserProfile.GetUserProfile();
        M3FriendlyBattleController friendlyBattle = FindObjectOfType<M3FriendlyBattleController>();
        // Does nothing without a battle controller or a guild, for members outside the player's
        // guild, and for the player's own row.
        if (friendlyBattle == null || profile.Guild == null || !profile.Guild.Members.ContainsKey(member.UserId) || member.UserId == profile.UserId)
        {
            return;
        }
        friendlyBattle.ChallengeUser(member.FizzId, M3FriendlyBattleController.FriendlyBattleType.GuildPrivate);
    }

}
