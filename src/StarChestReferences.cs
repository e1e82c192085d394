/*
 * Inspector-wired star chest UI for StarChestController: bounce, image, star slider and count
 * label, open button, cooldown timer and fly-star animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarChestReferences : MonoBehaviour
{
	public ChestBounce chestBounce;
	public Image chestImage;
	public GameObject slidingGO;
	public GameObject openbtnGO;
	public GameObject timerGO;
	public GameObject star;
	public GameObject flyingStar;
	public Slider silder;
	public Text starsCountLbl;
	public FlyStarAnimation flyStarScript;
	public Match3Timer timerScript;
}
