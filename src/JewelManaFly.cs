/*
 * Animates one jewel icon flying from where it spawns to a target, tinted and textured by jewel
 * type, then fading out and destroying itself. StartAnimation sets the look, picks the target
 * point, moves the icon with iTween while DOTween shrinks it, and iTween's completion message
 * calls EndAnimation. Once StartAnimation sets rot, Update reapplies the rotation every frame
 * until the object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class JewelManaFly : MonoBehaviour 
{
    public float speed;
    public Sprite fireJewelFace;
    public Sprite earthJewelFace;
    public Sprite waterJewelFace;
    public Sprite healthJewelFace;
    public Sprite attackJewelFace;

    public Sprite fireJewelBorder;
    public Sprite earthJewelBorder;
    public Sprite waterJewelBorder;
    public Sprite healthJewelBorder;
    public Sprite attackJewelBorder;

    public Color fireOuterTintColor;
    public Color fireInnerTintColor;
    public Color earthOuterTintColor;
    public Color earthInnerTintColor;
    public Color waterOuterTintColor;
    public Color waterInnerTintColor;
    public Color healthOuterTintColor;
    public Color healthInnerTintColor;
    public Color attackOuterTintColor;
    public Color attackInnerTintColor;

    public Image OuterTintLayer;
    public Image InnerTintLayer;
    public Image jewelFace;
    public Image jewelBorder;

    private int _breakAnimationCurrentFrame;
    private int _breakAnimationFrameCount;

    private bool rot;

    private Vector3 _posTo =  Vector3.one;

    public void StartAnimation (JewelType jt, Transform positionTo)
    {
        spriteFrameAnimationForBreak (jt);
        // Health targets use the world position as given; every other type is converted to screen
        // coordinates with the main camera.
        if (jt == JewelType.Health)
            _posTo = positionTo.position;
        else
            _posTo = Camera.main.WorldToScreenPoint (positionTo.position);

        // The angle is Vector3.Angle between the two points, taken as vectors from the world
        // origin: a value from 0 to 180 degrees, applied about Z.
        transform.rotation=Quaternion.AngleAxis(Vector3.Angle(transform.position,_posTo),Vector3.forward);

        // Gives a constant speed: a target 600 units away at speed 300 takes 2 s. Z is dropped by
        // the Vector2 distance, and a speed of 0 yields an infinite time.
        float time = Vector2.Distance (gameObject.transform.position, _posTo) / speed;

        rot = true;

        // iTween calls EndAnimation by its name string when the move completes, so renaming that
        // method stops the fade-out.
        iTween.MoveTo (gameObject , iTween.Hash("position" , _posTo , "time" , time , "islocal" ,false,"easetype" ,iTween.EaseType.easeInQuad ,"oncomplete","EndAnimation"));
        // Shrinks to 0.3 over the same time with a matching quadratic ease-in.
        transform.DOScale (new Vector3 (0.3f, 0.3f, 1), time).SetEase (Ease.InQuad);
    }

    public void EndAnimation()
    {
        float time = 0.1f;

        OuterTintLayer.DOFade (0, time);
        InnerTintLayer.DOFade (0, time);
        jewelFace.DOFade (0, time);
        jewelBorder.DOFade (0, time);

        // The object is destroyed 0.1 s after the 0.1 s fades end, so the whole fade is visible.
        Destroy(gameObject , time+0.1f);
    }

    public void spriteFrameAnimationForBreak(JewelType jt)
    {
        // Types not listed leave the prefab's colors and sprites unchanged.
        switch(jt)
        {
            case JewelType.Fire :
            {
                OuterTintLayer.color=fireOuterTintColor;
                InnerTintLayer.color=fireInnerTintColor;
                jewelFace.sprite=fireJewelFace;
                jewelBorder.sprite=fireJewelBorder;
            }
            break;
            case JewelType.Earth :
            {
                OuterTintLayer.color=earthOuterTintColor;
                InnerTintLayer.color=earthInnerTintColor;
                jewelFace.sprite=earthJewelFace;
                jewelBorder.sprite=earthJewelBorder;
            }
            break;
            case JewelType.Water :
            {
                OuterTintLayer.color=waterOuterTintColor;
                InnerTintLayer.color=waterInnerTintColor;
                jewelFace.sprite=waterJewelFace;
                jewelBorder.sprite=waterJewelBorder;
            }
            break;
            case JewelType.Health :
            {
                OuterTintLayer.color=healthOuterTintColor;
                InnerTintLayer.color=healthInnerTintColor;
                jewelFace.sprite=healthJewelFace;
                jewelBorder.sprite=healthJewelBorder;
            }
            break;
            case JewelType.Attack :
            {
                OuterTintLayer.color=attackOuterTintColor;
                InnerTintLayer.color=attackInnerTintColor;
                jewelFace.sprite=attackJewelFace;
                jewelBorder.sprite=attackJewelBorder;
            }
            break;
        }
    }


    void Update()
    {
        // Re-aims every frame with the same origin-based angle as StartAnimation, as the position
        // changes in flight.
        if(rot)
        transform.rotation=Quaternion.AngleAxis(Vector3.Angle(transform.position,_posTo),Vector3.forward);
    }
}
