/*
 * Receives the create popup's button events and passes each one on unchanged to
 * GuildCreateController.
 */
using UnityEngine;

public class GuildCreateEvent : MonoBehaviour 
{

    /// <summary>
    /// Must be linked in the scene; every handler calls through it with no null check.
    /// </summary>
    public GuildCreateController controller;

    public void EmblemRight()
    {
        controller.EmblemRight();
    }

    public void EmblemLeft()
    {
        controller.EmblemLeft();
    }

    public void TrophiesRight()
    {
        controller.TrophiesRight();
    }

    public void TrophiesLeft()
    {
        controller.TrophiesLeft();
    }

    public void ClanTypeRight()
    {
        controller.ClanTypeRight();
    }

    public void ClanTypeLeft()
    {
        controller.ClanTypeLeft();
    }

    public void Create()
    {
        controller.Create();
    }

    public void UpdateGuild()
    {
        controller.UpdateGuild();
    }

    public void Cancel()
    {
        controller.Cancel();
    }

}
