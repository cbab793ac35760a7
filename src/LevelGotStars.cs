/*
 * Shows a star rating through each star's Digit, setting cell 1 for the first value stars and cell
 * 0 for the rest.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelGotStars : MonoBehaviour {

public int totalValue = 4;

public Transform[] stars;

public virtual void SetStarCount(int value)
{
	// totalValue must not exceed stars.Length. Example: value 2 with 4 stars lights stars 0–1 and
	// clears 2–3.
	for (int i = 0; i < totalValue; i++)
	{
		if (i < value)
		{
			stars[i].GetComponent<Digit>().SetValue(1);
		}
		else
		{
			stars[i].GetComponent<Digit>().SetValue(0);
		}
	}
}

}
