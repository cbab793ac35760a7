/*
 * Pages the level menu when clicked. A click adds a ButtonFeedback component and sets a deadline
 * one feedback time ahead; Update then moves AllMenus' page index once real time passes that
 * deadline.
 */
using UnityEngine;

[System.Serializable]
public class LevelArrow : MonoBehaviour
{
    [HideInInspector]
    public AllMenus allMenus;
    public ArrowDirection arrowDirection;
    private bool isActive = true;
    private bool waitForAction = false;
    private float actionTime = 0;

    public virtual void OnClicked()
    {
        if (ButtonFeedback.latentAction)
        {
            return;
        }
        if (isActive)
        {
            ButtonFeedback feedback = gameObject.AddComponent<ButtonFeedback>();
            feedback.SetLatentAction();
            feedback.expandSizeX = 1.05f;
            feedback.expandSizeY = 1.05f;
            waitForAction = true;
            // Real time keeps the delay running even when Time.timeScale is zero.
            actionTime = Time.realtimeSinceStartup + feedback.feedbackTime;
        }
    }

    public virtual void Update()
    {
        if (waitForAction && !(Time.realtimeSinceStartup <= actionTime))
        {
            waitForAction = false;
            actionTime = 0;
            // Looks AllMenus up by object name on each page change, overwriting whatever the field
            // held.
            allMenus = GameObject.Find("AllMenus").GetComponent<AllMenus>();
            if (allMenus.state == MenuState.LEVELS)
            {
                if (arrowDirection == ArrowDirection.UP)
                {
                    allMenus.levelPage++;
                    // With 3 pages, UP from page 2 gives 3, which wraps to 0; DOWN from page 0
                    // gives -1, which wraps to 2.
                    if (allMenus.levelPage >= allMenus.totalLevelPages)
                        allMenus.levelPage = 0;
                }
                else
                {
                    allMenus.levelPage--;
                    if (allMenus.levelPage < 0)
                        allMenus.levelPage = allMenus.totalLevelPages - 1;
                }
                // Sends the new index to every component under AllMenus that has
                // UpdateLevelPageInfo.
                allMenus.gameObject.BroadcastMessage("UpdateLevelPageInfo", allMenus.levelPage);
            }
        }
    }
}
