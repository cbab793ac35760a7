/*
 * Splits a number into decimal digits and drives one Digit per array slot, filling from the last
 * element (least significant) to the first.
 */
using System;
using UnityEngine;

[Serializable]
public class DigitGroup : MonoBehaviour {

public Digit[] digits;

public virtual void SetValue(float value)
{
	for (int index = digits.Length - 1; index >= 0; index--)
	{
		Digit digit = digits[index].GetComponent<Digit>();
		digit.SetValue(0);
		// Example with two digits and 47: the last slot gets 4.7 → 7, then the first gets 0.4 → 4;
		// with 123 the leading 1 is dropped and 23 shows.
		value /= 10;
		int whole = Mathf.FloorToInt(value);
		float remainder = Mathf.Round((value - whole) * 10);
		digit.SetValue((int)remainder);
		value = whole;
	}
}

public virtual void SetValueScroll(float value, float scrollTime)
{
	Debug.Log("SPREAD SCROLL: Value = " + value);
	for (int index = digits.Length - 1; index >= 0; index--)
	{
		Digit digit = digits[index].GetComponent<Digit>();
		digit.SetValue(0);
		value /= 10;
		int whole = Mathf.FloorToInt(value);
		float remainder = Mathf.Round((value - whole) * 10);
		// Each digit scrolls on its own toward its own target.
		digit.SetValueScroll((int)remainder, scrollTime);
		value = whole;
	}
}

}
