/*
 * Opens a guild info popup, asks the server for the guild by id, and on reply places a
 * MyGuildController under it in info mode with the member list. isOpen guards against a reply that
 * arrives after the popup was closed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class GuildInfoController : BasePopup
{
    private bool isOpen = false;
    public GuildController guildController;

    public static void ShowGuildInfo(int guildId, GuildController guildController)
    {
        GuildInfoController popup = (GuildInfoController)BasePopup.Create("GuildInfo", M3Utils.Instance.GetMainCanvasContainer());
        popup.GetGuildInfo(guildId, guildController);
    }

    private void GetGuildInfo(int guildId, GuildController guildController)
    {
        isOpen = true;        
        this.guildController = guildController;

        GuildAPI.GetGuildInfo(guildId, GetGuildInfoComplete, GetGuildInfoFail);
    }

    void GetGuildInfoComplete(Dictionary<string, object> response)
    {
        // Close clears this flag, so a reply after closing builds nothing.
        if (!isOpen) return;// popup is already closed

        response = (Dictionary<string, object>)response[GuildConstants.KEY_GUILD];
        GuildData g = new GuildData(response);
        // add myCLan pref
        MyGuildController myController = MyGuildController.Create();

        myController.Init(GuildConstants.GuildUICreation.GuildInfo, g, guildController, this);

        // After reparenting, scale is reset to one and the panel is placed at a fixed offset
        // inside the popup.
        myController.gameObject.transform.SetParent(this.transform);
        myController.gameObject.transform.localScale = Vector3.one;
        myController.gameObject.transform.localPosition = new Vector3(-25, 38, 0);
        myController.references.scroll.SetData(g.Members, GuildConstants.GuildUICreation.GuildInfo, myController);
    }

    void GetGuildInfoFail()
    {
        // A failed request closes the popup rather than leaving it empty.
        Close();
    }

    public void Close()
    {
        isOpen = false;
        DestroyPopup();
    }
}
