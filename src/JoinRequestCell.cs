/*
 * Shows one pending join request with the applicant's trophies, name and avatar, and passes Accept
 * or Reject to JoinRequestPopup with the request id.
 */
using EnhancedUI.EnhancedScroller;

public class JoinRequestCell : EnhancedScrollerCellView
{
    public JoinRequestCellReference reference = null;
    private JoinRequestPopup controller = null;
    private JoinRequest request = null;

    public void Populate(JoinRequest request, int index, JoinRequestPopup controller)
    {
        this.cellIdentifier = index.ToString();
        this.controller = controller;
        this.request = request;
        reference.trophies.text = request.Trophies.ToString();
        reference.memberName.text = request.Name;

        // The avatar starts as the hero sprite for LeaderIdForAvatar; with a Facebook id, the
        // profile picture is loaded with that sprite as its placeholder.
        var key = this.request.LeaderIdForAvatar.ToString();
        var heroXMLData = DBManager.GetAllHeroes()[key];
        var spriteKey = heroXMLData.AnimationId;
        M3Utils.Instance.SetHeroImageSprite(reference.emblem, spriteKey);
        if (!string.IsNullOrEmpty(this.request.FbId))
        {
            var url = FacebookManager.GenerateProfileImageURL(this.request.FbId);
            M3Utils.Instance.SetImageWithPlaceholder("fb_profile_picture", reference.emblem, url, spriteKey);
        }
    }

    public void Accept()
    {
        // The popup looks the request up again by id in the profile's guild.
        controller.Accept(this.request.RequestId);
    }

    public void Reject()
    {
        controller.Reject(this.request.RequestId);
    }
}
