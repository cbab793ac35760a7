/*
 * Pages the TutorialScreens component found on its parent when an arrow is clicked, wrapping
 * around at either end. Each frame it sets local z to -100 on the DOWN arrow at page 0 and on
 * other arrows at the last page, and to -5 otherwise. After a click, further clicks are ignored
 * for 0.75 seconds of real time.
 */
using System;
using UnityEngine;
[Serializable]
public class TutorialArrow : MonoBehaviour
{
    public TutorialScreens tutorial;
    public ArrowDirection arrowDirection;
    bool isActive;
    float lastTouch;
    public TutorialArrow()
    {
        isActive = true;
    }
    public virtual void Start()
    {
        tutorial = (TutorialScreens)transform.parent.gameObject.GetComponent(typeof(TutorialScreens));
    }
    public virtual void Update()
    {
        if (arrowDirection == ArrowDirection.DOWN) {
            if (tutorial.screenPage == 0)
                SetDepth(-100f);
            else
                SetDepth(-5f);
        }
        else if (tutorial.screenPage == tutorial.totalPages - 1)
            SetDepth(-100f);
        else
            SetDepth(-5f);
        // Real time keeps the cooldown running even when Time.timeScale is 0.
        if (!isActive && !(Time.realtimeSinceStartup <= lastTouch + 0.75f))
            isActive = true;
    }
    void SetDepth(float depth)
    {
        Vector3 position = transform.localPosition;
        position.z = depth;
        transform.localPosition = position;
    }
    public virtual void OnClicked()
    {
        if (isActive) {
            if (arrowDirection == ArrowDirection.UP) {
                tutorial.screenPage = tutorial.screenPage + 1;
                // Wraps forward, e.g. with 4 pages: page 3 becomes 4, then resets to 0.
                if (tutorial.screenPage >= tutorial.totalPages)
                    tutorial.screenPage = 0;
            }
            else {
                tutorial.screenPage = tutorial.screenPage - 1;
                // Wraps backward, e.g. with 4 pages: page 0 becomes -1, then 3.
                if (tutorial.screenPage < 0)
                    tutorial.screenPage = tutorial.totalPages - 1;
            }
            isActive = false;
            lastTouch = Time.realtimeSinceStartup;
        }
    }
}
