/*
 * Lists a guild's pending join requests and handles Accept and Reject. Each removes the request
 * from the profile and redraws the list at once, then tells the server; an accept adds the member
 * locally only when the server confirms.
 */
using System.Collections.Generic;
using UnityEngine;

public class JoinRequestPopup : BasePopup
{
	public JoinRequestPopupReference reference = null;
    public JoinRequestScroll scroll = null;
    private MyGuildController myGuildController;
    /// <summary>
    /// Counts accepts sent but not yet answered, so they count toward the member limit until each
    /// reply comes.
    /// </summary>
    private int temporaryRequestCount;
    public void Init(Dictionary<int, JoinRequest> requestsDict, MyGuildController myGuildController)
	{
        this.myGuildController = myGuildController;
        temporaryRequestCount = 0;
        SetScroll(requestsDict);
    }

    public void SetScroll(Dictionary<int, JoinRequest> requestsDict)
    {
        scroll.SetData(requestsDict, this);
        // The "no requests" label shows only when the dictionary is empty.
        reference.noRequests.gameObject.SetActive(requestsDict.Count > 0 ? false : true);
    }

    public void Accept(int requestId)
    {
        UserProfile profile = UserProfile.GetUserProfile();
        // With a limit of 50, 48 members plus 2 pending accepts gives 50 >= 50, so a third accept
        // is refused.
        if (profile.Guild.Members.Count + temporaryRequestCount >= GuildController.GetGuildSettings().MembersMaxLimit)
        {
            MessageFlyBy.create("Total Guild members have reached maximum limit", M3Utils.Instance.GetMainCanvasContainer().transform, new Vector2(0, 500));
            return;
        }
        temporaryRequestCount++;
        int[] idToRemove = { requestId };
        // The request is read before it is removed, as the new member is built from it.
        JoinRequest request = profile.Guild.JoinRequests[requestId];
        profile.Guild.JoinRequests.Remove(requestId);
        SetScroll(profile.Guild.JoinRequests);
        GuildMember member = new GuildMember(request.UserId, request.Name, GuildConstants.Role.Member, request.Trophies, request.FbId, request.LeaderIdForAvatar, request.FizzId);

        GuildAPI.AcceptGuild(member, idToRemove, AcceptCompleted, FailAccept);
    }

    void AcceptCompleted(GuildMember member, Dictionary<string, object> response)
    {
        temporaryRequestCount--;
        UserProfile profile = UserProfile.GetUserProfile();        
        profile.Guild.AddMember(member);
        myGuildController.SetGuild(profile.Guild);
        myGuildController.SetScroll((GuildConstants.GuildUICreation)profile.GetRole());
        // Sends COMMAND_GUILD_ACCEPT to the accepted player's FizzId once the server agrees.
        M3FriendlyBattleController.SendMessageToUser (member.FizzId, M3FriendlyBattleController.COMMAND_GUILD_ACCEPT);
    }

    void FailAccept()
    {
        // On failure the request stays removed from the local list; only the counter drops and the
        // member list is redrawn.
        temporaryRequestCount--;
        UserProfile profile = UserProfile.GetUserProfile();
        myGuildController.SetScroll((GuildConstants.GuildUICreation)profile.GetRole());
    }

    public void Reject(int requestId)
    {
        int[] idToRemove = { requestId };
        UserProfile profile = UserProfile.GetUserProfile();
        profile.Guild.JoinRequests.Remove(requestId);
        SetScroll(profile.Guild.JoinRequests);
        // Refreshes the guild screen so its badge count drops at once.
        myGuildController.Refresh();
        GuildAPI.RejectGuild(idToRemove, RejectCompleted);
    }

    void RejectCompleted(Dictionary<string, object> response)
    {
    }

    public void Close()
    {
        DestroyPopup();
    }

}
