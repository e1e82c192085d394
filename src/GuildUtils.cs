/*
 * Applies a guild emblem to three images: a sprite from the Resources folder "emblems", named
 * "emblem" plus the id, and outer and inner tint colors from two tables keyed by ids 0 to 9. All
 * sprites are loaded into a static dictionary the first time EmblemsDictionary is read and are
 * then shared by every caller. In SetEmblem, an id with no matching sprite or color leaves that
 * image unchanged.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GuildUtils : MonoBehaviour
{
	private static Dictionary<string, Sprite> emblemsDictionary=null;

	public static Dictionary<string,Sprite> EmblemsDictionary {
		get{ 
			if (emblemsDictionary == null) {
				//SETTING THE DICTIONARY	
				var emblemsArray = Resources.LoadAll<Sprite>("emblems");
				emblemsDictionary = new Dictionary<string, Sprite>(emblemsArray.Length);
				// Dictionary.Add throws on a duplicate key, so two sprites with the same name
				// would make this first read fail.
				foreach (var i in emblemsArray)
					emblemsDictionary.Add(i.name, i);
			}

			return emblemsDictionary;
		}
	}

	private static Sprite GetEmblemSprite(int spriteNum)
	{		
		return EmblemsDictionary ["emblem" + spriteNum];
	}


    /// <summary>
    /// Outer ring colors, where several ids share one color, such as 1 and 2.
    /// </summary>
    public static Dictionary<int,Color> EmblemsOutColor = new Dictionary<int, Color>()
    {
        {0 ,new Color32(255,132,23,255)},
        {1 ,new Color32(155,89,30,255)},
        {2 ,new Color32(155,89,30,255)},
        {3 ,new Color32(237,180,28,255)},
        {4 ,new Color32(237,180,28,255)},
        {5 ,new Color32(237,180,28,255)},
        {6 ,new Color32(255,255,255,255)},
        {7 ,new Color32(255,255,255,255)},
        {8 ,new Color32(255,255,255,255)},
        {9 ,new Color32(255,255,255,255)}
    };


    /// <summary>
    /// Inner fill colors, with a distinct color for each id from 0 to 9.
    /// </summary>
    public static Dictionary<int, Color> EmblemsInnerColor = new Dictionary<int, Color>()
    {
        {0 ,new Color32(0,156,165,255)},
        {1 ,new Color32(239,100,31,255)},
        {2 ,new Color32(45,49,146,255)},
        {3 ,new Color32(0,126,194,255)},
        {4 ,new Color32(247,150,17,255)},
        {5 ,new Color32(134,201,36,255)},
        {6 ,new Color32(146,39,143,255)},
        {7 ,new Color32(0,168,84,255)},
        {8 ,new Color32(237,27,36,255)},
        {9 ,new Color32(255,194,013,255)}

    };

    public static void SetEmblem(Image outer, Image inner, Image emblem, int emblemId){
				// The sprite is looked up by name, so emblemId 3 reads the sprite named emblem3.
				if (EmblemsDictionary.ContainsKey ("emblem" + emblemId)) {

						emblem.sprite = EmblemsDictionary ["emblem" + emblemId];
				}

        if (EmblemsOutColor.ContainsKey(emblemId))
        {
            outer.color = EmblemsOutColor[emblemId];
        }

        if (EmblemsInnerColor.ContainsKey(emblemId))
        {
            inner.color = EmblemsInnerColor[emblemId];
        }
    }
}
