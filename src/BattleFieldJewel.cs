/*
 * Drives one jewel on a match-three board: it holds the jewel's type, its break type and its state
 * bit flags, draws it through one of two faces, and plays its swap, settle, drop and break
 * animations. Board code starts each animation with a "Begin" method that takes a callback name
 * and a target object. The jewel sets a state flag, runs an iTween move or a timed sprite-frame
 * break, and the target receives the callback message when it finishes; the matching "End" method
 * then clears the flag. Breaks made while the board is ordered before SpellCasting also raise a
 * break event and send mana trails to the bar objects found by tag. The frost and rock coroutines
 * swap the sprite set and cross-fade to the second face, and _isUnderSpell then decides which face
 * later renders and fades use.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Events;
using System;

public class BattleFieldJewel : MonoBehaviour
{
    /// <summary>
    /// Sprite sets indexed by _refreshRender as Attack 0, Health 1, Fire 2, Water 3, Earth 4 and
    /// any other type 5, so each set needs at least six entries.
    /// </summary>
    public Sprite[] normalJewels;
    public Sprite[] frostJewels;
    public Sprite[] rockJewels;

    /// <summary>
    /// The set drawn now: Awake points it at normalJewels, and the spell coroutines switch it to
    /// frost or rock and back.
    /// </summary>
    Sprite[] pointedImages;

    public JewelBreakType breakType = JewelBreakType.SingleBreak;

    public JewelState state;

    public Sprite CubeBombBreakIcon;
    public Sprite RowEliminatorIcon;
    public Sprite ColumnEliminatorIcon;
    public Sprite RowAndColumnEliminatorIcon;
    public Sprite JewelEliminatorIcon;
    public Sprite DiagonalBreakIcon;

    private bool _breakTypeVisited = false;

    public BattleFieldJewelFace jewelFace;

    public Image animationFace;

    public BattleFieldJewelUpgradeIcon upgradeIcon;

    public BattleFieldJewelFace secondFace;

    public Text combinationGroupIndicator;

    /// <summary>
    /// Break frames are played from index 1, because _breakAnimationCurrentFrame starts at 1, so
    /// frame 0 of each list is never shown.
    /// </summary>
    public Sprite[] fireBreakAnimationList, earthBreakAnimationList, waterBreakAnimationList, healthBreakAnimationList, attackBreakAnimationList;

    public GameObject jewelBreakTrail;

    /// <summary>
    /// _color is scratch space: GenerateManaTrail sets it for the damage text and resets it to
    /// white afterwards.
    /// </summary>
    public Color FireColor, WaterColor, EarthColor, AttackColor, HealthColor, _color;

    private BattleField battleField;

    public DateTime lastTouchedTime
    {
        get { return _lastTouchedTime; }
    }

    private DateTime _lastTouchedTime;

    /// <summary>
    /// Static, so every jewel shares one table of ten durations built by the first Awake; each
    /// jewel keeps its own index into it.
    /// </summary>
    static float[] slideAnimationDurationArr = null;
    int slideAnimatinDurationArrIndex = 0;

    /// <summary>
    /// Distance between row centres, used to scale slide times by the number of rows a jewel
    /// travels.
    /// </summary>
    float __cellHeight;

    void Awake()
    {
        this.__cellHeight = M3Constants.BATTLE_FIELD_GRID_CELL_SIZE.y + M3Constants.BATTLE_FIELD_GRID_CELL_SPACING.y;

        if (slideAnimationDurationArr == null)
        {
            slideAnimationDurationArr = new float[10];
            for (int i = 0; i < 10; ++i)
            {
                // Random.Range with float bounds includes both ends, so each entry lies between
                // 0.12 and 0.19 seconds.
                slideAnimationDurationArr[i] = 0.12f + UnityEngine.Random.Range(0, 0.07f);
            }
        }

        pointedImages = normalJewels;
    }

    // Use this for initialization
    void Start()
    {
        // Starts out of spell, with the break-frame image hidden and the second face faded out at
        // once, so only jewelFace is visible.
        this._isUnderSpell = false;
        this.animationFace.enabled = false;
        this.secondFace.Fade(0f, 0.01f);

        // refreshRender waits for the end of the frame, so it draws the state jewelReady sets on
        // the next line.
        this.refreshRender();

        this.jewelReady();

        // battleField is set only when a tagged object exists; the mana bar and HP transforms
        // found below are the trail destinations used by GenerateManaTrail.
        var battleFieldGO = GameObject.FindGameObjectWithTag("BattleField");

        if (battleFieldGO != null)
            this.battleField = battleFieldGO.GetComponent<BattleField>();

        _messagesCanvas = GameObject.FindGameObjectWithTag("MessagesCanvas");
        _leaderPosition = GameObject.FindGameObjectWithTag("LeaderManaBar").transform;
        _minion1Position = GameObject.FindGameObjectWithTag("Minion1ManaBar").transform;
        _minion2Position = GameObject.FindGameObjectWithTag("Minion2ManaBar").transform;
        _minion3Position = GameObject.FindGameObjectWithTag("Minion3ManaBar").transform;
        _HpPlayer1Position = GameObject.FindGameObjectWithTag("HpPlayer1").transform;
    }

    int _combinationGroup;

    public int CombinationGroup
    {
        get { return _combinationGroup; }
    }

    bool _isUnderSpell;

    /// <summary>
    /// Returns the bit index of the type, the inverse of setJewelTypeViaShift: a value of 8 gives
    /// log2 = 3, and the cast to int truncates.
    /// </summary>
    public int getJewelTypeInt()
    {
        return (int)Mathf.Log ((int)_jewelType, 2f);
    }

    public JewelType getJewelType()
    {
        return this._jewelType;
    }

    /// <summary>
    /// setJewelType already calls jewelReady, which resets breakType to SingleBreak and assigns
    /// state outright, so any pending upgradeType is applied afterwards and then consumed. Every
    /// refreshRender call is deferred to the end of the frame, so all of them draw the final break
    /// type.
    /// </summary>
    public void upgradeJewel()
    {
        setJewelType(this._jewelType);
        jewelReady();

        // Only break types ordered after None in the enum count as a pending upgrade.
        if (this.upgradeType > JewelBreakType.None)
        {
            this.breakType = this.upgradeType;
            this.upgradeType = JewelBreakType.None;
        }

        refreshRender();
    }

    public void callbackForJewelUpgradeAnimation()
    {
        Debug.Log("callbackForJewelUpgradeAnimation");
    }

    /// <summary>
    /// type is a bit index: 2 stores the value 4.
    /// </summary>
    public void  setJewelTypeViaShift(int type)
    {
        _jewelType = (JewelType)(1 << type);
        jewelReady();
        refreshRender();
    }

    public void setJewelType(JewelType type)
    {
        _jewelType = type;
        jewelReady();
        refreshRender();
    }

    public void setJewelUpgradeType(JewelBreakType type)
    {
        this.upgradeType = type;
    }

    public void setJewelBreakType(JewelBreakType type)
    {
        this.breakType = type;
    }

    public JewelBreakType getJewelBreakType()
    {
        return this.breakType;
    }

    public void unVisitJewelBreakType()
    {
        this._breakTypeVisited = false;
    }

    public void visitJewelBreakType()
    {
        this._breakTypeVisited = true;
    }

    public bool jewelBreakTypeChecked()
    {
        return this._breakTypeVisited;
    }

    /// <summary>
    /// Assigning state, rather than OR-ing it in, clears every other flag (Moving, Breaking,
    /// Destroyed, WillBeUpgraded); the group goes back to 0 so setCombinationGroup can accept a new
    /// one.
    /// </summary>
    public void jewelReady()
    {
        this._combinationGroup = 0;
        this.state = JewelState.JewelReady;
        this.breakType = JewelBreakType.SingleBreak;
        this.unVisitJewelBreakType();
    }

    public void swapAnimationBegin(string callback, GameObject target)
    {
        //Note bitwise "or" assignment, this is why JewelState is a flag enum type.
        this.state |= JewelState.JewelMoving;
        // The tween sends callback to target when it completes; swapAnimationEnd clears the Moving
        // bit afterwards.
        this._animateSwapTwoAdjacentCells(callback, target);
    }

    public void swapAnimationEnd()
    {
        // Clears only the Moving bit and leaves any other flags as they are.
        this.state &= ~JewelState.JewelMoving;
    }

    /// <summary>
    /// Marks the jewel as breaking rather than settled and plays the frame animation, which sends
    /// callback to target when its frames run out.
    /// </summary>
    public void breakAnimationBegin(string callback, GameObject target)
    {
        this.state &= ~JewelState.JewelSettled;
        this.state |= JewelState.JewelBreaking;

        if ((this.state & JewelState.JewelWillBeUpgraded) == 0)
        {
            this.spriteFrameAnimationForBreak(callback, target);
        }
        else if ((this.state & JewelState.JewelWillBeUpgraded) != 0)
        {
            this.spriteFrameAnimationForBreak(callback, target);
        }
        else
        {
            target.SendMessage(callback);
        }

        //Manual mana calculate
        if (battleField.state < BattleField.BattleFieldState.SpellCasting)
        {
            // The event is raised only while the board state is ordered before SpellCasting, the
            // same test that gates the mana trails, so breaks during a spell raise no event.
            EventManager.Instance.JewelBreakEvent(this._jewelType);
        }
        //Manual end
    }

    public void playDropDownSound()
    {
        SoundManager.PlaySound("Tile_Move");
    }

    public void playSwapSound()
    {
        SoundManager.PlaySound("Tile_Move");
    }

    /// <summary>
    /// Plays the sound for the jewel's type, then the impact sound; a type outside the five plays
    /// only the impact sound.
    /// </summary>
    public void playBreakSoundForFaction()
    {
        JewelType type = this.getJewelType();
        switch (type)
        {
            case JewelType.Earth:
                SoundManager.PlaySound("Match_Earth");
                break;
            case JewelType.Fire:
                SoundManager.PlaySound("Match_Fire");
                break;
            case JewelType.Water:
                SoundManager.PlaySound("Match_Water");
                break;
            case JewelType.Attack:
                SoundManager.PlaySound("Match_Attack");
                break;
            case JewelType.Health:
                SoundManager.PlaySound("Match_Health");
                break;
            default:
                break;
        }
        SoundManager.PlaySound("Tiles_Impact");
    }

    public void playComboSoundFor4()
    {
        SoundManager.PlaySound("Combo_1_Small");
    }

    public void playComboSoundFor5()
    {
        SoundManager.PlaySound("Combo_1_Medium");
    }

    public void playComboSoundFor6()
    {
        SoundManager.PlaySound("Combo_1_Large");
    }

    public void gameEndJewelSwellMock()
    {
        // Swells to 1.2 over the difference between the two game-end durations; the completion
        // handler does nothing.
        this.gameObject.transform.DOScale(1.2f, M3Constants.GAME_END_JEWEL_DESTROY_DURATION_ALL - M3Constants.GAME_END_JEWEL_DESTROY_DURATION).SetEase(Ease.OutSine).OnComplete(
            () =>
            {
            });
    }

    public void gameEndJewelBreakMock()
    {
        // Sound is off here, and the callback goes back to this jewel's own
        // gameEndJewelBreakMockCallback.
        this.spriteFrameAnimationForBreak("gameEndJewelBreakMockCallback", this.gameObject, false);
    }

    void gameEndJewelBreakMockCallback()
    {
        this.jewelFace.transform.localScale = Vector3.zero;  //To make fade animation faster
    }

    /// <summary>
    /// Plays the break frames without touching state or raising the break event.
    /// </summary>
    public void mockBreakAnimationBegin(string callback, GameObject target)
    {
        this.spriteFrameAnimationForBreak(callback, target);
    }

    public void spriteFrameAnimationForBreak(string callback, GameObject target, bool shouldPlaySound = true)
    {
        var currentJewelType = this.getJewelType();
        // Vertical offset of the break image: 15 by default (Water, Attack and other types),
        // overridden to 28.4 for Fire, 8 for Earth and 6 for Health.
        animationFace.rectTransform.anchoredPosition = new Vector2(animationFace.rectTransform.anchoredPosition.x, 15f);
        switch (currentJewelType)
        {
            case JewelType.Fire:
                _spriteListForAnimation = fireBreakAnimationList;
                animationFace.rectTransform.anchoredPosition = new Vector2(animationFace.rectTransform.anchoredPosition.x, 28.4f);
                break;
            case JewelType.Earth:
                animationFace.rectTransform.anchoredPosition = new Vector2(animationFace.rectTransform.anchoredPosition.x, 8f);
                _spriteListForAnimation = earthBreakAnimationList;
                break;
            case JewelType.Water:
                _spriteListForAnimation = waterBreakAnimationList;
                break;
            case JewelType.Health:
                animationFace.rectTransform.anchoredPosition = new Vector2(animationFace.rectTransform.anchoredPosition.x, 6f);
                _spriteListForAnimation = healthBreakAnimationList;
                break;
            case JewelType.Attack:
                _spriteListForAnimation = attackBreakAnimationList;
                break;
            default:
                break;
        }

        if (shouldPlaySound)
        {
            this.playBreakSoundForFaction();
        }

        // The combo effect plays only for special break types, and only while the global flag is
        // on.
        if (M3Constants.isComboAnimationsActive && this.breakType != JewelBreakType.None && breakType != JewelBreakType.SingleBreak)
        {
            this.playJewelBreakComboAnimation();
        }
        upgradeIcon.setEnabled(false);
        upgradeIcon.setSprite(null, JewelBreakType.None);

        _breakAnimationCallback = callback;
        _breakAnimationCallbackTarget = target;
        // Frame state for the repeating tick. For example, a 20-sprite list shows indices 1 to 19,
        // one every 0.029 s, and the callback follows one interval after the last.
        _breakAnimationCurrentFrame = 1;
        if (_spriteListForAnimation != null)
        {
            _breakAnimationFrameCount = _spriteListForAnimation.Length;

        }
        else
        {
            _breakAnimationFrameCount = 0;
        }

        // The face that is showing fades out over 0.3 s while the frames play on animationFace.
        if (_isUnderSpell)
        {
            secondFace.Fade(0f, 0.3f);
        }
        else
        {
            jewelFace.Fade(0f, 0.3f);
        }
        animationFace.enabled = true;
        if (battleField.state < BattleField.BattleFieldState.SpellCasting)
        {
            // generating mana trail animation
            GenerateManaTrail();
        }
        InvokeRepeating("playSpriteFrameAnimationForBreak", 0f, 0.029f);  //Note: this frame rate must match the one used when generating those sprite animations, i.e. about 30 frames a second.
    }

    void playJewelBreakComboAnimation()
    {
        // The effect is placed at the parent cell's position, not the jewel's own, and is parented
        // under the board's combo field.
        GameObject comboAE = Instantiate(this.battleField.comboAEP);
        comboAE.transform.SetParent(this.battleField.comboAEPField.transform);
        comboAE.transform.localScale = new UnityEngine.Vector3(1.0f, 1.0f, 1.0f);
        comboAE.transform.position = new Vector3(this.transform.parent.position.x, this.transform.parent.position.y, this.transform.parent.position.z);
        comboAE.GetComponent<ComboAEP>().StartAnimation(breakType, this._jewelType);
    }

    /// <summary>
    /// Each tick shows one frame. Once the frames run out, or there is no list at all, the repeat
    /// stops and the finishing callback runs one interval later.
    /// </summary>
    private void playSpriteFrameAnimationForBreak()
    {
        if (_spriteListForAnimation == null)
        {
            // With no frames, the repeating call stops and the finishing callback is scheduled once.
            CancelInvoke("playSpriteFrameAnimationForBreak");
            Invoke("callbackPlaySpriteFrameAnimationForBreak", 0.029f);
            return;
        }
        if (_breakAnimationCurrentFrame < _breakAnimationFrameCount)
        {
            animationFace.sprite = _spriteListForAnimation[_breakAnimationCurrentFrame++];
        }
        else
        {
            CancelInvoke("playSpriteFrameAnimationForBreak");
            Invoke("callbackPlaySpriteFrameAnimationForBreak", 0.029f); // 0.029f is the time frame for frame 1/30 ) : the same as the one above
        }
    }

    /// <summary>
    /// Picks a colour and a destination from the jewel type and sends a trail there. A jewel that
    /// matches the leader jewel type sends a second trail to the leader bar, so an Attack jewel of
    /// that type sends two trails to the same place.
    /// </summary>
    void GenerateManaTrail()
    {
        Transform _target = null;
        bool _used = true;
        switch (_jewelType)
        {
            case JewelType.Fire:
                _color = FireColor;
                _target = _minion3Position;
                break;
            case JewelType.Earth:
                _color = EarthColor;
                _target = _minion2Position;
                break;
            case JewelType.Water:
                _color = WaterColor;
                _target = _minion1Position;
                break;
            case JewelType.Health:
                _color = HealthColor;
                _target = _HpPlayer1Position;
                break;
            case JewelType.Attack:
                _color = AttackColor;
                _target = _leaderPosition;
                break;
            default:
                _color = Color.white;
                _used = false;
                break;
        }

        if (_used)
        {
            InstantiateManaTrail(_target);
        }

        // Matches the jewel type of brigade1's leader, independent of the switch above.
        if (battleField.brigade1.leaderJewel == _jewelType)
        {
            InstantiateManaTrail(_leaderPosition);
        }

        //Damage Value
        if (diplayableAttackValue > 0)
        {
            JewelBreakValue.createJewelBreakText(diplayableAttackValue.ToString(), _messagesCanvas.transform, this.gameObject.transform.position, _color);
        }

        diplayableAttackValue = 0;
        _color = Color.white;
    }

    void InstantiateManaTrail(Transform targetPosition)
    {
        // Spawns at the jewel's world position, rotated about z by the angle between the two world
        // positions treated as vectors from the origin.
        GameObject JBTrail = Instantiate(jewelBreakTrail,
            new Vector3(this.gameObject.transform.position.x,
                        this.gameObject.transform.position.y,
                        this.gameObject.transform.position.z),
                        Quaternion.AngleAxis(Vector3.Angle(transform.position, targetPosition.position), Vector3.forward)
        );
        // worldPositionStays is true, so the trail keeps its spawn position under the container.
        JBTrail.transform.SetParent(battleField.manaFlyContainer.transform, true);
        JewelManaFly jewelManaFly = JBTrail.GetComponent<JewelManaFly>();
        jewelManaFly.StartAnimation(_jewelType, targetPosition);
    }

    /// <summary>
    /// Clears the list so a later break of a type with no frame list sends the callback at once
    /// instead of replaying old frames. It restores the face alpha but zeroes the scale, so the
    /// jewel stays hidden until a render resets the scale.
    /// </summary>
    public void callbackPlaySpriteFrameAnimationForBreak()
    {
        _spriteListForAnimation = null;
        animationFace.enabled = false;
        if (_isUnderSpell)
        {
            secondFace.Fade(1f, 0.2f);
        }
        else
        {
            jewelFace.Fade(1f, 0.2f);
        }
        transform.localScale = Vector3.zero;
        // The stored name and target are those of the most recent break start, since a new start
        // overwrites them.
        _breakAnimationCallbackTarget.SendMessage(_breakAnimationCallback);
    }

    public void breakAnimationEnd()
    {
        // Use of '~': http://msdn.microsoft.com/en-us/library/sbf85k1c%28v=vs.80%29.aspx

        this.state &= ~JewelState.JewelBreaking; //Un-set 'jewelBreaking'. At one point we will end up in 'settled'.
        this.state |= JewelState.JewelDestroyed;  //Set 'jewelDestroyed'.
    }

    /// <summary>
    /// Moves only when the Ready or WillBeUpgraded bit is set; a destroyed jewel does nothing and
    /// its callback is never sent.
    /// </summary>
    public void settleDownAnimationBegin(string callback, GameObject target)
    {
        if ((this.state & JewelState.JewelReady) > 0 || (this.state & JewelState.JewelWillBeUpgraded) > 0)
        {
            this.state |= JewelState.JewelMoving;
            this._animateMoveToNewParentCells(callback, target);
        }
        else if ((this.state & JewelState.JewelDestroyed) > 0)
        {
        }
        else
        {
            Debug.Log("No Matching states in settleDownAnimationBegin: BattleFieldJewel");
        }
    }

    public void settleDownAnimationEnd()
    {
        this.state &= ~JewelState.JewelMoving;  //Un-set 'jewelMoving'. At one point we will end up in 'jewelSettled'.
    }

    /// <summary>
    /// Needs state to equal JewelReady exactly, with no other bits set; any other state sends no
    /// callback.
    /// </summary>
    public void droppingDownAnimationBegin(string callback, GameObject target)
    {
        if (this.state == JewelState.JewelReady)
        {
            this.state |= JewelState.JewelMoving;
            this._animateDropNewJewels(callback, target);
        }
        else if ((this.state & JewelState.JewelDestroyed) > 0)
        {
            //Error. Jewel should not be in 'Destroyed state' at this point.
            Debug.LogError("Jewel should not be in 'Destroyed state' at this point.");
        }
    }

    public void droppingDownAnimationEnd()
    {
        this.state &= ~JewelState.JewelMoving;
    }

    /// <summary>
    /// The first non-zero group sticks until jewelReady resets it, so setting 3 and then 5 keeps 3;
    /// later calls only redraw the label. The label shows only on a board in manual transmission.
    /// </summary>
    public void setCombinationGroup(int combGroup)
    {
        if (_combinationGroup == 0)
            _combinationGroup = combGroup;
        if (battleField && battleField.isBoardInManualTransmission)
        {
            if (_combinationGroup > 0)
                combinationGroupIndicator.text = _combinationGroup.ToString();
            else
                combinationGroupIndicator.text = string.Empty;
        }
        else
        {
            combinationGroupIndicator.text = string.Empty;
        }
    }

    /// <summary>
    /// Passing null lets the coroutine pick whichever face the spell flag selects at the end of the
    /// frame.
    /// </summary>
    void refreshRender(BattleFieldJewelFace face = null)
    {
        StartCoroutine(_refreshRender(face));
    }

    IEnumerator _refreshRender(BattleFieldJewelFace face = null)
    {
        int index = 0;

        yield return new WaitForEndOfFrame();

        if (face == null)
        {
            if (this._isUnderSpell)
            {
                face = this.secondFace;
            }
            else
            {
                face = this.jewelFace;
            }
        }

        switch (getJewelType())
        {
            case JewelType.Attack:
                index = 0;
                break;

            case JewelType.Health:
                index = 1;
                break;

            case JewelType.Fire:
                index = 2;
                break;

            case JewelType.Water:
                index = 3;
                break;

            case JewelType.Earth:
                index = 4;
                break;

            case JewelType.NONE:
            default:
                index = 5;
                break;
        }

        this.setCombinationGroup(_combinationGroup);

        // Scale is reset to 1 here; _refreshUpgradeIcon then sets it to 1.1, so jewels outside a
        // spell draw at 1.1 and spell-covered ones at 1.
        Sprite sprite = pointedImages[index];
        face.SetEnable(true);
        this.transform.localScale = new Vector3(1, 1, 1);
        face.SetJewel(sprite, this.getJewelType());

        if (this._isUnderSpell)
        {
            this.upgradeIcon.setEnabled(false);
        }
        else
        {
            _refreshUpgradeIcon();
        }
    }

    /// <summary>
    /// Break types not listed leave icon null. JewelEliminator reuses the jewel's own face sprite
    /// as its icon, and the glow layers are switched on only when there is an icon to show.
    /// </summary>
    void _refreshUpgradeIcon()
    {
        Sprite icon = null;
        switch (this.breakType)
        {
            case JewelBreakType.SingleBreak:
            case JewelBreakType.None:
                icon = null;
                break;
            case JewelBreakType.CubeBombBreak:
                icon = CubeBombBreakIcon;
                break;
            case JewelBreakType.RowEliminator:
                icon = RowEliminatorIcon;
                break;
            case JewelBreakType.ColumnEliminator:
                icon = ColumnEliminatorIcon;
                break;
            case JewelBreakType.RowAndColumnEliminator:
                icon = RowAndColumnEliminatorIcon;
                break;
            case JewelBreakType.DiagonalEliminator:
                icon = DiagonalBreakIcon;
                break;
            case JewelBreakType.JewelEliminator:
                icon = this.jewelFace.layer3_JewelFace.sprite;
                break;
        }

        this.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);

        if (icon == null)
        {
            this.upgradeIcon.setSprite(null, JewelBreakType.None);
            this.upgradeIcon.setEnabled(false);
        }
        else if (icon != null && this.upgradeIcon != null)
        {
            this.jewelFace.GlowsEnable();
            this.upgradeIcon.setEnabled(true);
            this.upgradeIcon.setSprite(icon, breakType);
        }
        else
        {
            this.upgradeIcon.setEnabled(false);
        }
    }

    /// <summary>
    /// Records local wall-clock time, read back through lastTouchedTime.
    /// </summary>
    public void touchJewel()
    {
        _lastTouchedTime = DateTime.Now;
    }

    /// <summary>
    /// Tweens to local zero, the parent's origin, so the destination cell has to be the jewel's
    /// parent before this runs.
    /// </summary>
    private void _animateSwapTwoAdjacentCells(string callback, GameObject target)
    {
        float tweenTime = M3Constants.JEWEL_SWAP_ANIMATION_DURATION;

        if (this.battleField.boardType == BoardType.SwapMatch)
        {
            tweenTime = M3Constants.JEWEL_SWAP_ANIMATION_DURATION_SWAP_MATCH;
        }
        // A board spell slows the swap (0.5 takes twice as long); one that stops the board (0)
        // takes no new touches, and a swap already going finishes.
        if (this.battleField.boardDragSpeed > 0)
        {
            // A drag speed of 0 or below keeps the base time and avoids a division by zero.
            tweenTime /= this.battleField.boardDragSpeed;
        }

        // animate to destination cell
        iTween.MoveTo(this.gameObject, iTween.Hash(
                "position", Vector3.zero,
                "islocal", true,
                "time", tweenTime,
                "easetype", iTween.EaseType.easeOutBounce,
                "oncomplete", callback,
                "oncompletetarget", target
            )
        );
    }

    /// <summary>
    /// Time is the next shared base duration times the rows travelled, clamped to between that base
    /// and 2 s: a base of 0.15 over three rows gives 0.45 s.
    /// </summary>
    private void _animateMoveToNewParentCells(string callback, GameObject target)
    {
        float delay = slideAnimationDurationArr[slideAnimatinDurationArrIndex++];
        float dynamicTime = delay * (Mathf.Abs(this.gameObject.transform.localPosition.y) / this.__cellHeight);

        iTween.MoveTo(this.gameObject, iTween.Hash(
                "position", Vector3.zero,
                "islocal", true,
                "time", Mathf.Clamp(dynamicTime, delay, 2.0f),
                "easetype", iTween.EaseType.easeOutBounce,
                "oncomplete", callback,
                "oncompletetarget", target
            )
        );

        // The index wraps after the tenth entry.
        if (slideAnimatinDurationArrIndex >= slideAnimationDurationArr.Length)
        {
            slideAnimatinDurationArrIndex = 0;
        }
    }

    /// <summary>
    /// Places a new jewel 100 units above its cell and fades in the active face while it falls; the
    /// time is the base times 100 divided by the cell height, and never less than the base.
    /// </summary>
    private void _animateDropNewJewels(string callback, GameObject target)
    {
        float dropDestination = 100.0f;
        this.transform.localPosition = new Vector3(this.transform.localPosition.x, dropDestination, this.transform.localPosition.z);  //HACKY METHOD OF IT

        var face = this.jewelFace;

        if (_isUnderSpell)
        {
            face = this.secondFace;
        }

        face.Fade(1, 0.5f);

        float delay = slideAnimationDurationArr[slideAnimatinDurationArrIndex++];
        float dynamicTime = delay * (Mathf.Abs(dropDestination) / this.__cellHeight);

        // Only y is tweened, so x and z stay where they are.
        iTween.MoveTo(this.gameObject, iTween.Hash(
                "y", 0,
                "islocal", true,
                "time", Mathf.Clamp(dynamicTime, delay, 2.0f),
                "easetype", iTween.EaseType.easeOutBounce,
                "oncomplete", callback,
                "oncompletetarget", target
            )
        );

        if (slideAnimatinDurationArrIndex >= slideAnimationDurationArr.Length)
        {
            slideAnimatinDurationArrIndex = 0;
        }
    }

    /// <summary>
    /// Shrinks to nothing over 0.15 s, then sends callback to target.
    /// </summary>
    private void _animateScaleToZero(string callback, GameObject target)
    {
        iTween.ScaleTo(this.gameObject, iTween.Hash(
            "scale", Vector3.zero,
            "time", 0.15f,
            "oncomplete", callback,
            "oncompletetarget", target
        ));
    }

    #region Spell animations

    /// <summary>
    /// The flag is set first so the deferred render, which hides the upgrade icon, and later fades
    /// act on secondFace; the faces then cross-fade with a 0.1 s stagger.
    /// </summary>
    public IEnumerator frost()
    {
        this._isUnderSpell = true;
        pointedImages = frostJewels;
        this.refreshRender(secondFace);
        yield return new WaitForSeconds(0.1f);
        jewelFace.Fade(0, BoardFreezeSFX.Time_Frost_In);
        yield return new WaitForSeconds(0.1f);
        secondFace.Fade(1, BoardFreezeSFX.Time_Frost_In);
    }

    /// <summary>
    /// The render runs at the end of this frame while _isUnderSpell is still true, so it keeps the
    /// upgrade icon hidden; the flag clears after the fades start, and the icon returns 0.2 s
    /// later.
    /// </summary>
    public IEnumerator deFrost()
    {
        pointedImages = normalJewels;
        this.refreshRender(jewelFace);
        yield return new WaitForSeconds(0.1f);
        secondFace.Fade(0, BoardFreezeSFX.Time_Frost_Out);
        yield return new WaitForSeconds(0.1f);
        jewelFace.Fade(1, BoardFreezeSFX.Time_Frost_Out);
        this._isUnderSpell = false;
        yield return new WaitForSeconds(0.2f);
        _refreshUpgradeIcon();
    }

    /// <summary>
    /// Follows the same steps as frost, using rock sprites and rock timings.
    /// </summary>
    public IEnumerator rock()
    {
        this._isUnderSpell = true;
        pointedImages = rockJewels;
        this.refreshRender(secondFace);
        yield return new WaitForSeconds(0.1f);
        jewelFace.Fade(0, BoardRockSFX.Time_Rock_In);
        yield return new WaitForSeconds(0.1f);
        secondFace.Fade(1, BoardRockSFX.Time_Rock_In);
    }

    /// <summary>
    /// Follows the same steps as deFrost; the upgrade icon comes back last.
    /// </summary>
    public IEnumerator deRock()
    {
        pointedImages = normalJewels;
        this.refreshRender(jewelFace);
        yield return new WaitForSeconds(0.1f);
        secondFace.Fade(0, BoardRockSFX.Time_Rock_Out);
        yield return new WaitForSeconds(0.1f);
        jewelFace.Fade(1, BoardRockSFX.Time_Rock_Out);
        this._isUnderSpell = false;
        yield return new WaitForSeconds(0.2f);
        _refreshUpgradeIcon();
    }

    #endregion

    /// <summary>
    /// Moves in world space to the object named JewelBoardCentre, looked up on every call, with a
    /// 10-degree z shake.
    /// </summary>
    public void MoveTheJewelToCentreOfScreen()
    {
        Vector3 toLocation = GameObject.Find("JewelBoardCentre").transform.position;
        iTween.MoveTo(this.gameObject, iTween.Hash(
                "position", toLocation,
                "time", 0.15f,
                "easetype", iTween.EaseType.easeInBounce)
        );
        iTween.ShakeRotation(this.gameObject, iTween.Hash(
                "amount", new Vector3(0, 0, 10),
                "islocal", true,
                "time", 0.15f)
        );
    }

    public void MoveTheJewelToCentreOfCell()
    {
        iTween.MoveTo(this.gameObject, iTween.Hash(
                "position", Vector3.zero,
                "time", 0.15f,
                "easetype", iTween.EaseType.easeOutBounce,
                "islocal", true)
        );
        iTween.ShakeRotation(this.gameObject, iTween.Hash(
                "amount", new Vector3(0, 0, 10),
                "islocal", true,
                "time", 0.15f)
        );
    }

    /// <summary>
    /// The WillBeUpgraded bit set here is cleared again by jewelReady inside upgradeJewel, because
    /// the coroutine runs up to its first yield before StartCoroutine returns.
    /// </summary>
    public void CreateComboTileForSkill(JewelBreakType jt)
    {
        this.setJewelUpgradeType(jt);
        this.state |= JewelState.JewelWillBeUpgraded;
        StartCoroutine(animateForComboTile());
    }

    /// <summary>
    /// Applies the upgrade, pulses to 1.5× with a shake, holds for one second, then scales back to
    /// 1.
    /// </summary>
    IEnumerator animateForComboTile()
    {
        this.upgradeJewel();

        iTween.ScaleTo(this.gameObject, iTween.Hash(
                "scale", Vector3.one * 1.5f,
                "time", 0.15f,
                "easetype", iTween.EaseType.easeInSine)
        );
        iTween.ShakeRotation(this.gameObject, iTween.Hash(
                "amount", new Vector3(0, 0, 10),
                "islocal", true,
                "time", 0.15f)
        );

        yield return new WaitForSeconds(1);

        iTween.ScaleTo(this.gameObject, iTween.Hash(
                "scale", Vector3.one,
                "time", 0.15f,
                "easetype", iTween.EaseType.easeOutSine)
        );

        yield return null;
    }

    /// <summary>
    /// Stored as a single-bit value; see getJewelTypeInt and setJewelTypeViaShift.
    /// </summary>
    JewelType _jewelType;

    /// <summary>
    /// Pending break type, applied and reset to None by upgradeJewel.
    /// </summary>
    public JewelBreakType upgradeType = JewelBreakType.None;

    private Sprite[] _spriteListForAnimation;

    private string _breakAnimationCallback;

    GameObject _breakAnimationCallbackTarget;

    private int _breakAnimationCurrentFrame;

    private int _breakAnimationFrameCount;

    /// <summary>
    /// Set by other code and consumed by the next GenerateManaTrail.
    /// </summary>
    public int diplayableAttackValue = 0;

    private GameObject _messagesCanvas;

    private Transform _leaderPosition;

    private Transform _minion1Position;

    private Transform _minion2Position;

    private Transform _minion3Position;

    private Transform _HpPlayer1Position;
}
