/*
 * Draws one face of a jewel with four UI Image layers (two tinted glow layers, the face sprite and
 * a border) plus a glint object, styled per jewel type. A jewel has a primary face and a second
 * face; the second face only ever changes and fades its face sprite, while the primary face also
 * restyles and fades its glow, border and glint. SetJewel hides those decorations on the primary
 * face, and GlowsEnable turns them back on when the jewel shows an upgrade icon.
 */
using UnityEngine;
using DG.Tweening;

public class BattleFieldJewelFace : MonoBehaviour
{
    public bool isComboTile = false;

    public bool isSecondFace = false;

    public UnityEngine.UI.Image layer1_RevolvingGlow;
    public UnityEngine.UI.Image layer2_RevolvingGlow;
    public UnityEngine.UI.Image layer3_JewelFace;
    public UnityEngine.UI.Image layer4_JewelBorder;

    public Color earth_Layer1;
    public Color earth_Layer2;
    public Color fire_Layer1;
    public Color fire_Layer2;
    public Color water_Layer1;
    public Color water_Layer2;
    public Color attack_Layer1;
    public Color attack_Layer2;
    public Color health_Layer1;
    public Color health_Layer2;

    public Sprite earthBorder;
    public Sprite fireBorder;
    public Sprite waterBorder;
    public Sprite attackBorder;
    public Sprite healthBorder;

    public GameObject glint;

    public Sprite earthMask;
    public Sprite fireMask;
    public Sprite waterMask;
    public Sprite attackMask;
    public Sprite healthMask;

    // Use this for initialization
    void Start()
    {
        // Forces every glow colour to half alpha whatever the Inspector set; SetJewelType copies
        // these colours onto the glow layers.
        var alpha = 0.5f;
        this.earth_Layer1.a = alpha;
        this.earth_Layer2.a = alpha;
        this.fire_Layer1.a = alpha;
        this.fire_Layer2.a = alpha;
        this.water_Layer1.a = alpha;
        this.water_Layer2.a = alpha;
        this.attack_Layer1.a = alpha;
        this.attack_Layer2.a = alpha;
        this.health_Layer1.a = alpha;
        this.health_Layer2.a = alpha;
    }

    /// <summary>
    /// The face sprite is always set. On the primary face the decorations are hidden and restyled,
    /// staying hidden until GlowsEnable runs.
    /// </summary>
    public void SetJewel(Sprite faceSprite, JewelType jewelType)
    {
        this.layer3_JewelFace.sprite = faceSprite;

        if (!this.isSecondFace)
        {
            this.layer1_RevolvingGlow.enabled = false;
            this.layer2_RevolvingGlow.enabled = false;
            this.layer4_JewelBorder.enabled = false;
            this.glint.SetActive(false);

            SetJewelType(jewelType);
        }
    }

    /// <summary>
    /// A type not listed, such as NONE, leaves the previous colours, border and glint mask in
    /// place.
    /// </summary>
    public void SetJewelType(JewelType jewelType)
    {
        switch (jewelType)
        {
            case JewelType.Earth:
                this.layer1_RevolvingGlow.color = this.earth_Layer1;
                this.layer2_RevolvingGlow.color = this.earth_Layer2;
                this.layer4_JewelBorder.sprite = this.earthBorder;
                this.glint.GetComponent<UnityEngine.UI.Image>().sprite = this.earthMask;
                break;
            case JewelType.Fire:
                this.layer1_RevolvingGlow.color = this.fire_Layer1;
                this.layer2_RevolvingGlow.color = this.fire_Layer2;
                this.layer4_JewelBorder.sprite = this.fireBorder;
                this.glint.GetComponent<UnityEngine.UI.Image>().sprite = this.fireMask;
                break;
            case JewelType.Water:
                this.layer1_RevolvingGlow.color = this.water_Layer1;
                this.layer2_RevolvingGlow.color = this.water_Layer2;
                this.layer4_JewelBorder.sprite = this.waterBorder;
                this.glint.GetComponent<UnityEngine.UI.Image>().sprite = this.waterMask;
                break;
            case JewelType.Attack:
                this.layer1_RevolvingGlow.color = this.attack_Layer1;
                this.layer2_RevolvingGlow.color = this.attack_Layer2;
                this.layer4_JewelBorder.sprite = this.attackBorder;
                this.glint.GetComponent<UnityEngine.UI.Image>().sprite = this.attackMask;
                break;

            case JewelType.Health:
                this.layer1_RevolvingGlow.color = this.health_Layer1;
                this.layer2_RevolvingGlow.color = this.health_Layer2;
                this.layer4_JewelBorder.sprite = this.healthBorder;
                this.glint.GetComponent<UnityEngine.UI.Image>().sprite = this.healthMask;
                break;
        }
    }

    /// <summary>
    /// DOTween fades alpha over duration; hidden layers are faded too, so their alpha is already
    /// right once they are enabled again.
    /// </summary>
    public void Fade(float endValue, float duration)
    {
        if (this.isSecondFace)
        {
            this.layer3_JewelFace.DOFade(endValue, duration);
        }
        else
        {
            this.layer1_RevolvingGlow.DOFade(endValue, duration);
            this.layer2_RevolvingGlow.DOFade(endValue, duration);
            this.layer3_JewelFace.DOFade(endValue, duration);
            this.layer4_JewelBorder.DOFade(endValue, duration);
        }
    }

    /// <summary>
    /// Affects only the face sprite layer.
    /// </summary>
    public void SetEnable(bool flag)
    {
        this.layer3_JewelFace.enabled = flag;
    }

    public void GlowsEnable()
    {
        if (!this.isSecondFace)
        {
            this.layer1_RevolvingGlow.enabled = true;
            this.layer2_RevolvingGlow.enabled = true;
            this.layer4_JewelBorder.enabled = true;
            this.glint.SetActive(true);
        }
    }
}
