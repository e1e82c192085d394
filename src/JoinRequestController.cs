/*
 * Keeps the guild screen's join request badge in step with the profile's pending requests, and
 * opens the request list popup on demand. Refresh also redraws that popup's list when one has been
 * opened.
 */
using UnityEngine;

public class JoinRequestController : MonoBehaviour
{
	public JoinRequestReference reference = null;
    private MyGuildController myGuildController = null;
    private JoinRequestPopup joinRequestPopup = null;

    public void Init(MyGuildController myGuildController)
    {
        this.myGuildController = myGuildController;
        Refresh();
    }

    public void Refresh()
    {
        var guild = UserProfile.GetUserProfile().Guild;
        int requestCount = 0;
        if (guild != null)
        {
            requestCount = guild.JoinRequests.Count;
        }        

        if (requestCount > 0)
        {
            // The badge is the parent of the count text, so with zero requests the whole badge is
            // hidden.
            reference.notificationCount.gameObject.transform.parent.gameObject.SetActive(true);
            reference.notificationCount.text = requestCount.ToString();
        }
        else
        {
            reference.notificationCount.gameObject.transform.parent.gameObject.SetActive(false);
        }

        if(joinRequestPopup != null && guild != null)
        {
            joinRequestPopup.SetScroll(UserProfile.GetUserProfile().Guild.JoinRequests);            
        }
    }

    public void ShowNotifcations()
    {
        // The popup is remembered so later Refresh calls update its list; this needs a guild on
        // the profile.
        joinRequestPopup = (JoinRequestPopup)BasePopup.Create("Requests", M3Utils.Instance.GetMainCanvasContainer());
        joinRequestPopup.Init(UserProfile.GetUserProfile().Guild.JoinRequests, myGuildController);
    }

}
