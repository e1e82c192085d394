using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The chest opening shown over the main menu: the chest plays while the server answers, then
/// shows the rewards it is given; it can be aborted when the request fails.
/// animationCompleteCallback runs when the player has seen the rewards.
/// </summary>
public class ChestOpenAnimation : MonoBehaviour
{
	const string PREFAB_PATH = "Prefabs/ChestOpenAnimation";
	/// <summary>
	/// Seconds the closed chest shakes before it opens, however fast the server answers.
	/// </summary>
	const float SHAKE_TIME = 1f;

	public Action<ChestOpenAnimation> animationCompleteCallback;
	public Image chestImage;
	public GameObject rewardsGO;
	public Text goldLbl;
	public Text gemsLbl;

	private float playStartTime;
	private ChestReward chestReward;

	public static ChestOpenAnimation CreateChestAnimationForMainMenuScene(ChestType chestType)
	{
		GameObject prefab = Resources.Load<GameObject>(PREFAB_PATH);
		GameObject animObject = Instantiate(prefab, M3Utils.Instance.GetMainCanvasContainer().transform, false);
		ChestOpenAnimation chestAnim = animObject.GetComponent<ChestOpenAnimation>();
		M3Utils.Instance.SetChestImageSprite(chestAnim.chestImage, chestType);
		chestAnim.rewardsGO.SetActive(false);
		return chestAnim;
	}

	public void PlayAnimation()
	{
		playStartTime = Time.time;
		chestImage.gameObject.SetActive(true);
		chestImage.transform.DOPunchScale(new Vector3(0.1f, 0.1f, 0f), SHAKE_TIME).Play();
	}

	/// <summary>
	/// The chest opens on the rewards once it has shaken for SHAKE_TIME.
	/// </summary>
	public void SetChestRewards(ChestReward chestReward)
	{
		this.chestReward = chestReward;
		float shakeLeft = Mathf.Max(0f, SHAKE_TIME - (Time.time - playStartTime));
		Invoke("ShowRewards", shakeLeft);
	}

	void ShowRewards()
	{
		chestImage.gameObject.SetActive(false);
		rewardsGO.SetActive(true);
		goldLbl.text = "+" + chestReward.GoldAmount + " Gold";
		gemsLbl.text = "+" + chestReward.GemsAmount + " Gems";
		if (chestReward.UserHeroList != null)
		{
			foreach (UserHero hero in chestReward.UserHeroList)
			{
				GameObject card = new GameObject("card" + hero.HeroId);
				card.transform.SetParent(rewardsGO.transform, false);
				card.AddComponent<Text>().text = hero.metaHero.Name + " x" + hero.Count;
			}
		}
	}

	/// <summary>
	/// The player taps the opened chest away; a tap before the rewards show does nothing.
	/// </summary>
	public void OnTapped()
	{
		if (!rewardsGO.activeSelf)
		{
			return;
		}
		if (animationCompleteCallback != null)
		{
			animationCompleteCallback(this);
		}
		Destroy(gameObject);
	}

	public void AbortChestAnim(float delay = 0f)
	{
		Destroy(gameObject, delay);
	}
}
