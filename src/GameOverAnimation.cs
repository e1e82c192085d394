using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The screen at the end of a battle (victory, defeat or draw, one prefab each): its timeline plays,
/// then it shows the reward the server gave and waits for the player to go back to the main menu.
/// </summary>
public class GameOverAnimation : MonoBehaviour
{
	public CustomAnimationTimeline timeline;
	public Text trophiesLbl;
	public Text goldLbl;
	public Text gemsLbl;
	public Text chestLbl;
	public Button continueBtn;

	/// <summary>Called when the player leaves the screen.</summary>
	public Action continueCallback;

	void Awake()
	{
		continueBtn.gameObject.SetActive(false);
		continueBtn.onClick.AddListener(OnContinue);
	}

	public void Play()
	{
		timeline.animationCompleteCallback = () => continueBtn.gameObject.SetActive(true);
		timeline.gameObject.SetActive(true);
	}

	public void ShowReward(int trophies, int gold, int gems, ChestType chestType)
	{
		trophiesLbl.text = (trophies > 0 ? "+" : string.Empty) + trophies;
		goldLbl.text = "+" + gold;
		gemsLbl.text = "+" + gems;
		chestLbl.text = chestType == ChestType.NONE ? string.Empty : chestType.ToString();
	}

	void OnContinue()
	{
		continueBtn.gameObject.SetActive(false);
		if (continueCallback != null)
			continueCallback();
	}
}
