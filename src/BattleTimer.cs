using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Counts down to a Photon server timestamp, so both players see the same end time.
/// </summary>
public class BattleTimer : MonoBehaviour
{
	public Text label;
	public Image bgImage;

	private bool _isRunning;
	public BattleField battleField;
	private bool _isCritical;
	private bool _is60Seconds;
	private bool _is30Seconds;
	private bool isCriticalSoundPlayed = false;
	private float _y;
	private float _y2;

	/// <summary>
	/// Battle over time in synced time (milliseconds)
	/// </summary>
	public double _finalTime;

	/// <summary>
	/// Whether the battle time is over
	/// </summary>
	public bool isOver
	{
		get { return (PhotonNetwork.ServerTimestamp >= _finalTime); }
	}

	void Awake()
	{
		bgImage = gameObject.GetComponentInChildren<Image>();
		_y = bgImage.gameObject.transform.localPosition.y;
		_y2 = label.gameObject.transform.localPosition.y;
	}

	void timeZoomIn()
	{
		bgImage.gameObject.transform.DOLocalMoveY(100, 1).SetEase(Ease.OutCirc);
		label.gameObject.transform.DOLocalMoveY(-100, 1).SetEase(Ease.OutCirc);
		label.gameObject.transform.DOScale(Vector3.one * 2f, 1).SetEase(Ease.OutCirc);
	}

	void furtherScaleUp()
	{
		label.gameObject.transform.DOScale(Vector3.one * 3f, 1).SetEase(Ease.OutCirc);
	}

	void timeZoomOut()
	{
		label.gameObject.transform.DOScale(Vector3.one, 1).SetEase(Ease.InCirc);
		bgImage.gameObject.transform.DOLocalMoveY(_y, 1).SetEase(Ease.InCirc);
		label.gameObject.transform.DOLocalMoveY(_y2, 1).SetEase(Ease.InCirc);
	}

	// Use this for initialization
	void Start()
	{
		_isCritical = false;
		_is60Seconds = false;
		_is30Seconds = false;
		battleField = GameObject.FindGameObjectWithTag("BattleField").GetComponent<BattleField>();
		this.setLabel(0);
	}

	// Update is called once per frame
	void Update()
	{
		if (this._isRunning)
		{
			// The remaining time in milliseconds. It is negative once the end has passed.
			var dt = (_finalTime - PhotonNetwork.ServerTimestamp);
			this.setLabel(dt);

			if (dt <= 0)
			{
				this._isRunning = false;
			}
		}
	}

	void setLabel(double time)
	{
		// Clamps negatives to zero, then converts milliseconds to seconds.
		if (time <= 0) { time = 0; }
		else { time /= 1000.0; }
		if (time == 0) { /* no tweaks */ }
		else if (time < 11 && !_isCritical)
		{
			this.label.CrossFadeColor(Color.red, 0.3f, false, false);
			this._isCritical = true;
		}
		else if (_isCritical && time > 30)
		{
			this.label.CrossFadeColor(Color.white, 0.3f, false, false);
			this._isCritical = false;
		}

		if (time == 0) { /* no tweaks */ }
		else if (time <= 61 && !_is60Seconds)
		{
			MessageFlyBy.createConsecutiveComboMessage("60 Seconds Left!", battleField.messagesCanvas.transform, battleField.cardFieldCentre);
			this._is60Seconds = true;
		}
		else if (time <= 31 && !_is30Seconds)
		{
			MessageFlyBy.createConsecutiveComboMessage("30 Seconds Left!", battleField.messagesCanvas.transform, battleField.cardFieldCentre);
			this._is30Seconds = true;
		}

		if (time == 0)
		{
			if (_isRunning)
			{
				this.timeZoomOut();
				this.label.text = string.Format("Halt");
			}
			else
			{
				this.label.text = string.Format("00:00");
			}
		}
		else if (_isCritical)
		{
			// The countdown sound and music stop happen only once per timer object.
			if (!isCriticalSoundPlayed)
			{
				isCriticalSoundPlayed = true;
				SoundManager.StopMusic();
				SoundManager.PlaySound("Countdown_Battle_End");
			}
			var mins = (int)(time / 60);
			var secs = (int)(time - (mins * 60));
			if (time < 1 && time >= 0) { label.text = "Battle Over"; }
			else { label.text = string.Format("{1:0}", mins, secs); }
			if (time < 4) { this.furtherScaleUp(); }
			else { this.timeZoomIn(); }
		}
		else
		{
			var mins = (int)(time / 60);
			var secs = (int)(time - (mins * 60));
			this.label.text = string.Format("{0:00}:{1:00}", mins, secs);
		}
	}

	public void StartTimer(int totalBattleTimeInSeconds)
	{
		// Seconds are converted to milliseconds on the server clock. For example, 180s adds
		// 180000.
		_finalTime = PhotonNetwork.ServerTimestamp + (totalBattleTimeInSeconds * 1000);

		_isRunning = true;

		// Save Room Name and Timer based on which we can display timer in bottom bar.
		M3MatchMaker.SaveRoomNameAndTime(PhotonNetwork.room.name, _finalTime);
	}

	/// <summary>
	/// This will keep the lable values updating.
	/// If we end the match pre-mature with through timer, the battle
	/// timer may show timer after battle over, but this call can be used
	/// to freeze the timer at the time ShowResult() screen was forced
	/// which is safer.
	/// </summary>
	/// <param name="isOverFlag">If set to <c>true</c> over.</param>
	public void StopTimer(bool isOverFlag = false)
	{
		_isRunning = false;
		// Pins the end time to now, so isOver becomes true immediately.
		if (isOverFlag) { _finalTime = PhotonNetwork.ServerTimestamp; }
	}

	/// <summary>
	/// This will set the running to false.
	/// We can not update this timer.
	/// </summary>
	public void ResetTimer()
	{
		_isRunning = false;
	}

	public void AddTimeExtraTime()
	{
		// Extra time is added only when less than 210s remains, and it adds 500s.
		if ((_finalTime - PhotonNetwork.ServerTimestamp) < 210000)
			_finalTime += 500000;

		// Save Room Name and Timer based on which we can display timer in bottom bar.
		M3MatchMaker.SaveRoomNameAndTime(PhotonNetwork.room.name, _finalTime);
	}
}
