using UnityEngine;

/// <summary>
/// The part of BoardComboTilesSFX the battle setup needs: the component a combo-tiles hero gets
/// (CardHero adds it with the skill). BoardComboTilesSFX.cs holds the effect and joins the build
/// with the hero skills.
/// </summary>
public partial class BoardComboTilesSFX : MonoBehaviour
{
}
