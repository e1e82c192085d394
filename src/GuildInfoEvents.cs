/*
 * Passes the close button's click to GuildInfoController.Close.
 */
using UnityEngine;

public class GuildInfoEvents : MonoBehaviour 
{
    public GuildInfoController controller; 

    public void CloseClicked()
    {
        controller.Close();
    }

}
