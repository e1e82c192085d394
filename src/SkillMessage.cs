 /*
  * Shows a skill message with an icon disc. Show picks a sprite and glow pair, by faction for
  * leaders and by exact skill title for other heroes. It stores the text and faction, hides the
  * disc and text, and starts showSkillText. That coroutine tints the text by faction, shows the
  * text (and the disc only when a pair matched), then runs a fade-in and punch followed by a
  * fade-out that hides the text. The fields message, fac and areDiscImagesAvailable carry the
  * state from Show to the coroutine.
  */
 using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

public class SkillMessage : MonoBehaviour {

    public Sprite attackGlow;
    public Sprite attack;
    public Sprite boostGlow;
    public Sprite boost;
    public Sprite hpGlow;
    public Sprite hp;
    public Sprite shieldGlow;
    public Sprite shield;

    public Sprite earthGlow;
    public Sprite earth;
    public Sprite fireGlow;
    public Sprite fire;
    public Sprite waterGlow;
    public Sprite water;

    public Image skillImage;
    public Image skillImageGlow;
    public GameObject Disc;

    public Text skillMessageText;
    public Color earthFaction;
    public Color waterFaction;
    public Color fireFaction;

    private string message;
    /// <summary>
    /// Reset to true on each Show call and set to false only when no sprite pair matches.
    /// </summary>
    private bool areDiscImagesAvailable;
    private Faction fac = Faction.None;

    public void Show(string msg, string skillTitle = "", bool isLeader = false, Faction faction = Faction.None ) { 
        message = msg;
        fac = faction;
        // If nothing matches, the previous sprites stay assigned, but the disc stays hidden
        // because this flag becomes false.
        areDiscImagesAvailable = true;
        Disc.SetActive(false);
        skillMessageText.gameObject.SetActive(false);

        if(isLeader) {
            switch(faction) {
               case Faction.Earth:
                    skillImage.sprite = earth;
                    skillImageGlow.sprite = earthGlow;
                    break;
                case Faction.Fire:
                    skillImage.sprite = fire;
                    skillImageGlow.sprite = fireGlow;
                    break;
                case Faction.Water:
                    skillImage.sprite = water;
                    skillImageGlow.sprite = waterGlow;
                    break;
                 default:
                    areDiscImagesAvailable = false;
                    break;   

            }
        }
        else {

            // Titles are matched exactly: "Boost Attack" matches, but "boost attack" or "Boost"
            // does not and hides the disc.
            switch(skillTitle)
            {
                case "Attack":
                    skillImage.sprite = attack;
                    skillImageGlow.sprite = attackGlow;
                    break;
                case "Boost Attack":
                    skillImage.sprite = boost;
                    skillImageGlow.sprite = boostGlow;
                    break;
                case "HP":
                    skillImage.sprite = hp;
                    skillImageGlow.sprite = hpGlow;
                    break;
                case "Defense":
                    skillImage.sprite = shield;
                    skillImageGlow.sprite = shieldGlow;
                    break;
                default:
                    areDiscImagesAvailable = false;
                    break;
            }
        }
        StopCoroutine(showSkillText());
        // The coroutine body runs up to its yield inside StartCoroutine, so the text and tweens
        // are set up before Show returns.
        StartCoroutine(showSkillText());
    }


    IEnumerator showSkillText()
    {

        // With Faction.None, the text keeps whatever color the previous message set.
        if (fac != Faction.None)
        {
            switch (fac)
            {
                case Faction.Earth:
                    skillMessageText.color = earthFaction;
                    break;
                case Faction.Fire:
                    skillMessageText.color = fireFaction;
                    break;
                case Faction.Water:
                    skillMessageText.color = waterFaction;
                    break;
                default:
                    break;
            }
        }

        skillMessageText.text = message;
        skillMessageText.gameObject.SetActive(true);
        // The disc appears only when Show matched a sprite pair; the text is shown either way.
        Disc.SetActive(areDiscImagesAvailable);

        // The previous message's punch ends at its scale and its fades go, so their callbacks
        // cannot hide this one.
        skillMessageText.transform.DOKill(true);
        skillMessageText.DOKill();
        // The 0.2 s fade-in runs alongside the 1.8 s punch. The 0.4 s fade-out starts when the
        // punch ends, so the text hides about 2.2 s after Show.
        skillMessageText.DOFade(1.0f,0.2f);
        skillMessageText.transform.DOPunchScale(Vector3.one * 0.1f, 1.8f, 5, 2.0f).OnComplete(()=>{
            
            skillMessageText.DOFade(0.0f,0.4f).OnComplete(()=>{
               skillMessageText.gameObject.SetActive(false);
            });

        });

        // A single yield: all the timing lives in the tweens, not in the coroutine.
        yield return null;

    }
}
