/*
 * Counts a UI Text label from the number it shows to a target in steps, so a changed amount rolls
 * up or down on screen. StartAnimation reads the label and works out a step size and a delay. It
 * then schedules AmountUpdate with Invoke. Each AmountUpdate writes one step to the label and
 * schedules the next, until the target is reached. The label text is the shared starting state, so
 * it must hold a whole number before each start.
 */
using UnityEngine;
using System;
using System.Collections;
using UnityEngine.UI;

public class AmountIncrementAnimation : MonoBehaviour {

	/// <summary>
	/// Start falls back to the Text on this same object when this is left unassigned.
	/// </summary>
	public Text amountLbl;

	int currentValue = 0;
	int deltaAmount = -1;
	int increment = 1;
	float animTime = 1f;
	public int newAmount;
	public bool start;
	public bool isIncreasing = true;
	float repeatingTime = 0f;

	void Start(){
		if (amountLbl == null) {
			amountLbl = this.gameObject.GetComponent<Text>();
		}
	}

	public void StartAnimation(int newValue){
		// A count still ticking stops here; the new one starts from the label as it stands.
		CancelInvoke ("AmountUpdate");
		this.newAmount = newValue;
		// Convert.ToInt32 throws a FormatException if the label does not hold a whole number.
		this.currentValue = Convert.ToInt32 (amountLbl.text);
		this.deltaAmount = (newAmount - currentValue);
		isIncreasing = (deltaAmount > 0) ? true : false;
        this.deltaAmount = Mathf.Abs (deltaAmount);
        // The step size aims at about animTime/0.14 ≈ 7 ticks. A change of 100 gives
        // (int)(100/7.14) = 14 per tick. A change under 8 rounds to 0 and is raised to 1.
        increment = Mathf.Max (1, (int)(deltaAmount / (animTime / 0.14f)));
		// deltaAmount / increment is integer division, done before the result becomes a float. So
		// 100/14 gives 7 ticks and a delay of 1/7 ≈ 0.14 s, while a change of 5 gives 5 ticks of
		// 0.2 s.
		float counts = this.deltaAmount / this.increment;
		repeatingTime = this.animTime / counts;

		// When the target equals the label, nothing is scheduled and the label stays as it is.
		if (this.deltaAmount > 0) {
			Invoke ("AmountUpdate", 0);
		}

	}

	void AmountUpdate(){
		if (isIncreasing) {
			this.currentValue += this.increment;
			// An overshoot snaps to the target and forces deltaAmount negative, so no further tick
			// is scheduled. With 100 in steps of 14, the eighth tick reaches 112, is clamped to
			// 100 and ends the run.
			if (currentValue > this.newAmount) {
				this.currentValue = this.newAmount;
				this.deltaAmount = -1;
			}
			amountLbl.text = this.currentValue.ToString();
			this.deltaAmount -= increment;
		} else {
			this.currentValue -= this.increment;
			if (currentValue < this.newAmount) {
				this.currentValue = this.newAmount;
				this.deltaAmount = -1;
			}
			amountLbl.text = this.currentValue.ToString();
			this.deltaAmount -= increment;
		}
		if (this.deltaAmount > 0) {
			Invoke ("AmountUpdate", repeatingTime);
		}


	}

    private IEnumerator AmountUpdatCoroutine()
    {
        yield return null;
        while (deltaAmount > 0) {
            if (isIncreasing) {
                this.currentValue += this.increment;
                if (currentValue > this.newAmount) {
                    this.currentValue = this.newAmount;
                    this.deltaAmount = -1;
                }
                amountLbl.text = this.currentValue.ToString();
                this.deltaAmount -= increment;
            }
            else {
                this.currentValue -= this.increment;
                if (currentValue < this.newAmount) {
                    this.currentValue = this.newAmount;
                    this.deltaAmount = -1;
                }
                amountLbl.text = this.currentValue.ToString();
                this.deltaAmount -= increment;
            }
            yield return null;
        }
       
    }
}
