/*
 * Shows a card detail popup for the hero whose id is stored on this card.
 */
using UnityEngine;

public class ArenaCardCellEvent : MonoBehaviour {

    public int heroId;

    public void CardClick(){
        CardDetailPopup.GetCardDetailPopup (GameObject.FindGameObjectWithTag ("MainMenuPanelObject"), DBManager.getMetaHeroById (heroId)).Show ();
	}
}
