/*
 * Shows one player's HP as a bar width, a number and a colour, refreshed by game start, game end,
 * HP gain and character animation events. Each event calls __updateHPBar, which finds the player
 * on first use, copies MaxHP and HP, and spawns a fly-by popup for the change. Setting
 * currentValue clamps the value and marks the bar dirty. Update then restarts the _countTo
 * coroutine, which waits, then counts the displayed value toward the target and redraws every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using DG.Tweening;
using Events;

public class BattleHPBar: MonoBehaviour 
{
	public Image barFiller;
	public Text hpValueLabel;
	public PlayerType playerType;
    public BattleUser player;
    public Image heart;
    public GameObject HPFlyByPrefab;
    public GameObject centrePoint;
    public Sprite greenFillBar;
    public Sprite yellowFillBar;
    public Sprite redFillBar;

    public Animator heartBeatAnimation;

    BattleField battleField;

    private void OnEnable()
    {
        EventManager.Instance.GameStartEventHandler += OnGameStart;
        EventManager.Instance.GameEndEventHandler += OnGameEnd;
        EventManager.Instance.HPGainEventHandler += OnHPGain;
        EventManager.Instance.CharacterAnimationEventHandler += OnCharacterHit;
    }

    private void OnDisable()
    {
        if (EventManager.Instance)
        {
            EventManager.Instance.GameStartEventHandler -= OnGameStart;
            EventManager.Instance.GameEndEventHandler -= OnGameEnd;
            EventManager.Instance.HPGainEventHandler -= OnHPGain;
            EventManager.Instance.CharacterAnimationEventHandler -= OnCharacterHit;
        }
        StopAllCoroutines();
    }

    public int currentValue
    {
        // Returns the clamped target, not the animated value on screen.
        get { return (int)_currentValue; }
        set { setValue(value); }
    }

    public int maxValue;
    private float _duration;
    private float _currentValue;
    private float _currentValueDisplayable;

    /// <summary>
    /// At zero HP the bar is still 5 units wide; full HP gives 285.
    /// </summary>
    private float _minWidth = 5.0f;
    private float _maxWidth = 285.0f;

	void Update () 
	{		
		// _isDirty starts true, so the first frame starts a count even before any HP is set.
		if (_isDirty) {
			_countToCurrentValue();
		}
	}

	private void _updateRender() 
	{
		//Set the bar fill
		float fill = _currentValueDisplayable / maxValue;
		// With maxValue 100 and 50 shown, fill is 0.5 and the width is 5 + 0.5 * 280 = 145.
		float x = Mathf.Lerp(_minWidth, _maxWidth, fill);
		RectTransform barFillerRectTransform = barFiller.GetComponent<RectTransform>();
		Rect barFillerRect = barFillerRectTransform.rect;
		barFillerRectTransform.sizeDelta = new Vector2(x, barFillerRect.height);

		//Set the value
		hpValueLabel.text = (string.Format(@"{0}/{1}",((int)_currentValueDisplayable).ToString(),maxValue.ToString()));

		// At 0 the bar is red with no heartbeat; up to 0.2 red with heartbeat; up to 0.4 yellow;
		// above that green. For example, 20/100 beats and 21/100 turns yellow.
		if(fill == 0)
		{
			barFiller.sprite = redFillBar;

			if (heartBeatAnimation != null)
			{
				heartBeatAnimation.enabled = false;
				barFiller.transform.localScale = new Vector3(1f, 1f, 1f);
			}
		}
		else if (fill <= 0.2f)
		{
			barFiller.sprite = redFillBar;

			if (heartBeatAnimation != null)
			{
				heartBeatAnimation.enabled = true;
			}
		}
		else if (fill <= 0.4f)
		{
			barFiller.sprite = yellowFillBar;

			if (heartBeatAnimation != null)
			{
				heartBeatAnimation.enabled = false;
				barFiller.transform.localScale = new Vector3(1f, 1f, 1f);
			}
		}
		else
		{
			barFiller.sprite = greenFillBar;

			if (heartBeatAnimation != null)
			{
				heartBeatAnimation.enabled = false;
				barFiller.transform.localScale = new Vector3(1f, 1f, 1f);
			}
		}
	}

	private void setMaxValue(int value) 
	{
		value = Mathf.Clamp(value, 0, Mathf.Abs(value));
	}

	private void setValue(int value) 
	{
		// With maxValue 100, 130 becomes 100 and -5 becomes 0. Dirty is set even when the value is
		// unchanged, so every assignment restarts the count.
		if (value != _currentValue) {
			_currentValue = Mathf.Clamp(value, 0, maxValue);
		}
		_isDirty = true;
	}

	private bool _isDirty = true;

	private void _countToCurrentValue() 
	{
		_isDirty = false;

		// Stopping the running count keeps one animation at a time; the new one starts from
		// whatever value is on screen.
		StopCoroutine("_countTo");

		float scoreCounterUnit = 1000.0f;
		float scoreCounterDurationPerUnit = 0.2f;
		float scoreCounterDurationMax = 1f;

		int target = (int)_currentValue;
		// Duration depends on the distance from max HP, not on the size of the change. With max
		// 5000 and HP 2000, 0.2 * round(3.0) gives 0.6 s. With max 800 and HP 500, round(0.3) is
		// 0, which is clamped up to 0.2 s.
		_duration = Mathf.Clamp(scoreCounterDurationPerUnit * Mathf.Round(Mathf.Abs(currentValue - maxValue) / scoreCounterUnit), scoreCounterDurationPerUnit, scoreCounterDurationMax);
		StartCoroutine("_countTo", target);
	}

	private IEnumerator _countTo(int target) 
	{
        // Realtime wait, so Time.timeScale does not delay the start.
        yield return new WaitForSecondsRealtime(0.4f);

        if (target < 0)
        {
            target = 0;
        }

		int start = (int)_currentValueDisplayable;
		// The timer uses scaled deltaTime, and each frame lerps from the fixed start value,
		// truncated to whole HP.
		for (float timer = 0f; timer < _duration; timer += Time.deltaTime)
		{
			float progress = timer / _duration;
			_currentValueDisplayable = (int)Mathf.Lerp(start, target, progress);
			_updateRender();
			yield return null;
		}

		// Snaps to the exact target once the loop ends, whatever the frame timing.
		_currentValueDisplayable = _currentValue;
		_updateRender();
	}

    private void OnCharacterHit(object sender, CharacterAnimationEventArgs args)
    {
        if (args.AnimationEventName == CharacterAnimations.Event_Hit)
        {
            __updateHPBar();
        }

        // Because && binds tighter than ||, this fires on Event_End of L_Attack or Skill, or on
        // any Event_Skill whatever the animation.
        if ((args.AnimationName == CharacterAnimations.Anim_L_Attack || args.AnimationName == CharacterAnimations.Anim_Skill) && args.AnimationEventName == CharacterAnimations.Event_End || args.AnimationEventName == CharacterAnimations.Event_Skill)
        {
            __updateHPBar();
        }
    }

    private void OnGameStart(object sender, System.EventArgs args)
    {
		// Unsubscribing means only the first start after each enable refreshes the bar.
		EventManager.Instance.GameStartEventHandler-= OnGameStart;

		__updateHPBar();
    }

    private void OnGameEnd(object sender, System.EventArgs args)
    {
        EventManager.Instance.GameEndEventHandler-= OnGameEnd;

        __updateHPBar();

		if (heartBeatAnimation != null)
		{
			heartBeatAnimation.enabled = false;
			barFiller.transform.localScale = new Vector3(1f, 1f, 1f);
		}
   }

    private void OnHPGain(object sender, System.EventArgs args)
    {
        // battleField is set only by the lookup in __updateHPBar, so no sound plays before that
        // lookup has run.
        if (battleField != null && battleField.isGameEnd)
        {
            SoundManager.PlaySound("Hero_HP_Increase");
        }
        
        __updateHPBar();
    }

    private void __updateHPBar()
    {
        // The lookup repeats on every call while player stays null, for example when playerType is
        // neither Local nor Remote.
        if (player == null)
        {
            battleField = FindObjectOfType<BattleField>();
            if (battleField != null)
            {
                if (playerType == PlayerType.Local)
                    player = battleField.player1;
                else if (playerType == PlayerType.Remote)
                    player = battleField.player2;
            }
        }

        if (player)
        {
            // maxValue is assigned first so that the clamp in setValue uses the new maximum.
            maxValue = player.MaxHP;

            int oldValue = currentValue;
            currentValue = player.HP;
            int hpAmount = currentValue - oldValue;
            // When the old value is 0, as on the first fill, no popup appears. For example, 80 to
            // 65 gives -15, shown at the centre; gains are placed 100 units higher.
            if (hpAmount != 0 && oldValue != 0)
            {
                GameObject newFlyBy = Instantiate(HPFlyByPrefab);
                newFlyBy.transform.SetParent(centrePoint.transform);
                newFlyBy.transform.localScale = Vector3.one;
                if (hpAmount > 0)
                {
                    newFlyBy.transform.localPosition = new Vector3(0, 100, 0);
                }
                else
                {
                    newFlyBy.transform.localPosition = new Vector3(0, 0, 0);
                }

                var hpScript = newFlyBy.GetComponent<HPFlyByScript>();
                // Runs on the popup's own component, so the coroutine belongs to that object
                // rather than to this bar.
                hpScript.StartCoroutine(hpScript.Show(hpAmount));
            }
        }
    }
}
