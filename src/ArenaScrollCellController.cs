/*
 * Fills one arena row in the scroll list with its name, number, trophy count and image, then adds
 * one card for each hero tied to that arena. Cards for heroes the user doesn't own are grayed out.
 * ArenaNumber must be set before Init, because the hero lookup uses it and not the detail's Id.
 */
using UnityEngine;

public class ArenaScrollCellController : MonoBehaviour {

	public ArenaScrollCellReferences references;
	private int arenaNumber;
	private GameObject arenaScrollCard;

	public void Init(ArenaDetail arenaDetail){
		var userHeroDict = M3GameCache.GetUserHerosDicByHeroId ();
		references.arenaName.text = arenaDetail.ArenaName;
		references.number.text = "Arena " + arenaDetail.Id;
		references.trophies.text = "+" + arenaDetail.Trophies;
		// The image is replaced only when a sprite named after the arena id exists; otherwise the
		// prefab's default stays.
		Sprite genericArenaSprite = Resources.Load<Sprite>("arena" + arenaDetail.Id);
		if (genericArenaSprite != null) {
			references.arenaImage.sprite = genericArenaSprite;
		}

		var allHeroesArenaDict = DBManager.GetAllHerosByArena ();

		// Arenas with no heroes listed get no cards.
		if (allHeroesArenaDict.ContainsKey (ArenaNumber.ToString())) {
			var heroMetadata = allHeroesArenaDict [ArenaNumber.ToString()];
			foreach (var hero in heroMetadata) {

				// Each card is a new instance of a prefab that is loaded once and kept in the
				// arenaScrollCard field.
				var arenaScrollCard = GetCachedArenaScrollCard ();
				arenaScrollCard.transform.parent = references.cardsParent;
				// Position and scale are reset after parenting, so the card sits at the layout
				// origin at unit scale.
				arenaScrollCard.transform.localPosition = Vector2.zero;
				arenaScrollCard.transform.localScale = Vector2.one;

				var heroId = hero.Value.Id;
				var cardReference = arenaScrollCard.GetComponent<CardItemReference> ();
				var cardClickEvent = arenaScrollCard.GetComponent<ArenaCardCellEvent> ();

				// The card's click handler later opens the detail popup for this hero.
				cardClickEvent.heroId = heroId;

				var heroImage = DBManager.GetHeroImageNameFromId(heroId);
				M3Utils.Instance.SetHeroImageSprite(cardReference.image, heroImage);
				M3Utils.Instance.SetCardImages(hero.Value, null,
					cardReference.mask, 
					cardReference.overlay,
					cardReference.frame, 
					cardReference.image);

				// Ownership is checked with the hero id as a string key in the user's hero
				// dictionary.
				if(!userHeroDict.ContainsKey (hero.Value.Id.ToString()))
				{
					M3Utils.Instance.SetImageToGrayScale(cardReference.image);
					M3Utils.Instance.SetImageToGrayScale(cardReference.frame);
				}
			}
		}
	}

	public int ArenaNumber {
		get {
			return arenaNumber;
		}
		set {
			arenaNumber = value;
		}
	}

	private GameObject GetCachedArenaScrollCard(){
		if (arenaScrollCard == null) {
			arenaScrollCard = Resources.Load ("arenaScrollCard") as GameObject;
		}
		return Instantiate (arenaScrollCard);
	}
}
