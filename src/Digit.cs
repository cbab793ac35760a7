/*
 * Shows one digit by moving its Sprite's lowerLeftPixel across a strip of cells: vertically for
 * SetValue and horizontally for SetValueHorizontal. Start caches the starting pixel and the cell
 * sizes, so it must run before any setter. The delay and scroll setters only store targetValue and
 * set flags. Update polls real time and either snaps to the target when a delay ends, or steps
 * curValue every scrollStep until scrollStop and then snaps. OnClickButtonNext skips any pending
 * animation straight to the target.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(Sprite))]
public class Digit : MonoBehaviour {

private Sprite sprite;

private int verticalSize;

private int horizontalSize;

private int startY;

private int startX;

private int maxY;

private float curValue;

private float curValueH;

private int targetValue;

private float delayStop;

private float scrollStep = 0.1f;

private float scrollNextStep;

private float scrollStop;

private bool isDelaying;

private bool isDelayingH;

private bool isScrolling;

private bool isScrollingH;

public virtual void Start()
{
	sprite = gameObject.GetComponent<Sprite>();
	startY = (int)sprite.lowerLeftPixel.y;
	startX = (int)sprite.lowerLeftPixel.x;
	verticalSize = (int)sprite.pixelDimensions.y;
	horizontalSize = (int)sprite.pixelDimensions.x;
	maxY = startY + verticalSize * 9;
}

public virtual void Update()
{
	// Delays take priority over scrolling; at most one of these modes is expected to be active at
	// a time.
	if (isDelaying || isDelayingH)
	{
		if (!(Time.realtimeSinceStartup <= delayStop))
		{
			if (isDelaying && !isScrolling)
			{
				SetValue(targetValue);
			}
			else if (isDelayingH && !isScrollingH)
			{
				SetValueHorizontal(targetValue);
			}
			isDelaying = false;
			isDelayingH = false;
		}
	}
	else if (isScrolling || isScrollingH)
	{
		if (!(Time.realtimeSinceStartup <= scrollStop))
		{
			if (isScrolling)
			{
				SetValue(targetValue);
			}
			else if (isScrollingH)
			{
				SetValueHorizontal(targetValue);
			}
			isScrolling = false;
			isScrollingH = false;
		}
		else if (!(Time.realtimeSinceStartup <= scrollNextStep))
		{
			// A horizontal scroll can finish before scrollStop once the counter reaches the
			// target.
			if (isScrollingH && curValue == targetValue)
			{
				isScrollingH = false;
			}
			else
			{
				curValue += 1;
				// Wraps the counter: vertically 8 steps to 9, which resets to 0, so cells 0–8
				// cycle; horizontally the cells 0–5 cycle.
				if ((!(curValue < 9) && isScrolling) || (!(curValue < 6) && isScrollingH))
				{
					curValue = 0;
				}
				if (isScrolling)
				{
					SetValue((int)curValue);
				}
				else if (isScrollingH)
				{
					SetValueHorizontal((int)curValue);
				}
				scrollNextStep = Time.realtimeSinceStartup + scrollStep;
			}
		}
	}
}

public virtual void OnClickButtonNext()
{
	Debug.Log("OnClickButtonNext");
	if (isDelaying || isDelayingH || isScrolling || isScrollingH)
	{
		if (isScrolling || isDelaying)
		{
			SetValue(targetValue);
		}
		else if (isScrollingH || isDelayingH)
		{
			SetValueHorizontal(targetValue);
		}
		isDelaying = false;
		isDelayingH = false;
		isScrolling = false;
		isScrollingH = false;
	}
}

public virtual void SetValueScroll(int value, float scrollTime)
{
	// curValue starts at the target, so the cycling begins from the target cell, not from 0.
	SetValue(0);
	targetValue = value;
	curValue = targetValue;
	scrollStop = Time.realtimeSinceStartup + scrollTime;
	isScrolling = true;
}

public virtual void SetValueHorizontalScroll(int value, float scrollTime)
{
	SetValueHorizontal(0);
	targetValue = value;
	curValue = 0;
	scrollStop = Time.realtimeSinceStartup + scrollTime;
	// A target of 0 starts no horizontal scroll and the digit stays at 0; scrollStep stays 0.2 for
	// this instance afterwards.
	if (targetValue > 0)
	{
		scrollStep = 0.2f;
		isScrollingH = true;
	}
}

public virtual void SetValue(int value)
{
	// Example: startY 0, verticalSize 32, value 3 gives y = 96.
	sprite.lowerLeftPixel.y = startY + value * verticalSize;
	sprite.Init();
}

public virtual void SetValueDelay(int value, float delay)
{
	SetValue(0);
	targetValue = value;
	delayStop = Time.realtimeSinceStartup + delay;
	isDelaying = true;
}

public virtual void SetValueHorizontalDelay(int value, float delay)
{
	SetValueHorizontal(0);
	targetValue = value;
	delayStop = Time.realtimeSinceStartup + delay;
	isDelayingH = true;
}

public virtual void SetValueHorizontal(int value)
{
	sprite.lowerLeftPixel.x = startX + value * horizontalSize;
	sprite.Init();
}

}
