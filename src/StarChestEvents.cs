/*
 * Plays a tap sound and passes the star chest click on to the linked StarChestController.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarChestEvents : MonoBehaviour {

	public StarChestController starChestController;

    public void StarChestClicked()
	{
		SoundManager.PlaySoundUI("General_Taps");

		starChestController.StarChestClicked();
	}
}
