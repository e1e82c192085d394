/*
 * Counts down a timer each frame once it is started, draining a fill image from 1 to 0 and showing
 * the whole seconds left. setTimer loads the duration, startTimer and pauseTimer switch counting
 * on and off, and stopTimer clears both times.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimerPanel : MonoBehaviour
{
    public Image fillerImage;
    public Text label;
    public TimerType type;

    private float _totalTime;
    private float _remainingTime;
    private bool _isStarted;

    void Start()
    {
    }

    public void setTimer(float seconds)
    {
        _totalTime = _remainingTime = seconds;
    }

    public void startTimer()
    {
        _isStarted = true;
    }

    public void stopTimer()
    {
        _isStarted = false;
        _totalTime = _remainingTime = 0;
    }

    public void pauseTimer()
    {
        _isStarted = false;
    }

    public bool isTimerValid()
    {
        // A hidden panel always counts as valid; a shown one is valid only while time remains.
        return gameObject.activeInHierarchy == false || _remainingTime > 0;
    }

    public void showTimer()
    {
        gameObject.SetActive(true);
    }

    public void hideTimer()
    {
        gameObject.SetActive(false);
    }

    public bool isTimerShown()
    {
        return gameObject.activeInHierarchy;
    }

    public void setPosition(Vector3 pos)
    {
        // Only thumb timers follow the given position; other types ignore it.
        if (type == TimerType.Thumb)
        {
            transform.position = pos;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // A total of 0, as after stopTimer, skips the update and avoids dividing by zero.
        if (_isStarted && _totalTime > 0)
        {
            _remainingTime -= Time.deltaTime;

            // Clamped so the fill never goes below 0.
            if (_remainingTime < 0)
                _remainingTime = 0;

            // With 3.5 s left of 10 s, the fill is 0.35.
            float fillAmount = _remainingTime / _totalTime;

            fillerImage.fillAmount = fillAmount;
            // At zero the label is not rewritten, so it keeps its last value.
            if (_remainingTime > 0)
            {
                // The "0" format rounds to whole seconds: 4.6 s shows "5".
                string time = _remainingTime.ToString("0");
                label.text = time;
            }
        }
    }
}
