/*
 * Switches this object between its normal view and a pulled-back map view, and every frame places
 * it over the "PlayerBox" object plus a drag offset. EnterMapMode moves it back along z, moves
 * three named children to match, shrinks the background and can freeze time. LeaveMapMode undoes
 * these, choosing depths by app variation. While map mode is on, Update sends click input through
 * DragScreen, which writes cameraDrag, and LateUpdate applies it. LeaveMapMode restores the time
 * scale and background scale saved by EnterMapMode, so the two are meant to be called as a pair.
 */
using System;
using UnityEngine;

/// <summary>
/// Map overview mode: pulls the camera back, optionally freezes time, and turns drag input into a
/// cameraDrag offset. Keeps the camera over the pet's box, displaced by the drag that is active.
/// </summary>
[Serializable]
public class OverviewControl : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so the last instance to wake is the one reachable here.
	/// </summary>
	[NonSerialized]
	public static OverviewControl instance;

	public bool pauseGame;

	public bool isMapMode;

	/// <summary>
	/// Time scale saved by EnterMapMode when pauseGame is set, read back in LeaveMapMode.
	/// </summary>
	private float recTimeScale;

	/// <summary>
	/// Background scale saved before the map-mode shrink, restored as is on leaving.
	/// </summary>
	private Vector3 recBgScale;

	public bool isDragging;

	/// <summary>
	/// World-space offset from the player, measured from the drag start rather than added up over
	/// frames, and zeroed by EndDrag.
	/// </summary>
	public Vector2 cameraDrag;

	public Vector2 startDragPos;

	/// <summary>
	/// World units moved for a drag across the full screen width or height.
	/// </summary>
	public int dragSpeed;

	private PlayerInfo playerInfo;

	public OverviewControl()
	{
		pauseGame = true;
		dragSpeed = 10;
	}

	public virtual void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Only the flag is cleared here; time scale, depths and background scale are left as they
	/// were.
	/// </summary>
	public virtual void OnLevelWasLoaded()
	{
		isMapMode = false;
	}

	public virtual void EnterMapMode()
	{
		isMapMode = true;
		// The current scale is saved before zeroing, so LeaveMapMode can restore it.
		if (pauseGame)
		{
			recTimeScale = Time.timeScale;
			Time.timeScale = 0;
		}

		// With an unscaled parent, the children keep the same world depth as in normal view: -25 +
		// 24.8 = -0.2 and -25 + 25.1 = 0.1, the same as -11 + 10.8 or -8 + 7.8 and their trail
		// values in LeaveMapMode.
		Vector3 cameraPosition = transform.position;
		cameraPosition.z = -25;
		transform.position = cameraPosition;
		Vector3 objectPosition = transform.Find("Childrens").transform.Find("GameObject").localPosition;
		objectPosition.z = 24.8f;
		transform.Find("Childrens").transform.Find("GameObject").localPosition = objectPosition;
		Vector3 trail1Position = transform.Find("Childrens").transform.Find("Trail1").localPosition;
		trail1Position.z = 25.1f;
		transform.Find("Childrens").transform.Find("Trail1").localPosition = trail1Position;
		Vector3 trail2Position = transform.Find("Childrens").transform.Find("Trail2").localPosition;
		trail2Position.z = 25.1f;
		transform.Find("Childrens").transform.Find("Trail2").localPosition = trail2Position;
		// The scale is saved before the divide, so leaving restores the exact value and not a
		// rounded one; for example, 11 becomes 10 here.
		Transform background = transform.Find("Background").Find("Background");
		recBgScale = background.localScale;
		background.localScale /= 1.1f;
	}

	public virtual void LeaveMapMode()
	{
		isMapMode = false;
		if (pauseGame)
		{
			// A zero or negative saved scale would keep the game frozen after leaving, so the normal
			// speed 1 is used instead.
			if (recTimeScale <= 0)
				Time.timeScale = 1;
			else
				Time.timeScale = recTimeScale;
		}

		// The HD variation uses camera depth -11; the others use -8, with the children offset to
		// match.
		if (GameplayInfo.appVariation == AppVariation.HD)
		{
			Vector3 cameraPosition = transform.position;
			cameraPosition.z = -11;
			transform.position = cameraPosition;
			Vector3 objectPosition = transform.Find("Childrens").transform.Find("GameObject").localPosition;
			objectPosition.z = 10.8f;
			transform.Find("Childrens").transform.Find("GameObject").localPosition = objectPosition;
			Vector3 trail1Position = transform.Find("Childrens").transform.Find("Trail1").localPosition;
			trail1Position.z = 11.1f;
			transform.Find("Childrens").transform.Find("Trail1").localPosition = trail1Position;
			Vector3 trail2Position = transform.Find("Childrens").transform.Find("Trail2").localPosition;
			trail2Position.z = 11.1f;
			transform.Find("Childrens").transform.Find("Trail2").localPosition = trail2Position;
		}
		else
		{
			Vector3 cameraPosition = transform.position;
			cameraPosition.z = -8;
			transform.position = cameraPosition;
			Vector3 objectPosition = transform.Find("Childrens").transform.Find("GameObject").localPosition;
			objectPosition.z = 7.8f;
			transform.Find("Childrens").transform.Find("GameObject").localPosition = objectPosition;
			Vector3 trail1Position = transform.Find("Childrens").transform.Find("Trail1").localPosition;
			trail1Position.z = 8.1f;
			transform.Find("Childrens").transform.Find("Trail1").localPosition = trail1Position;
			Vector3 trail2Position = transform.Find("Childrens").transform.Find("Trail2").localPosition;
			trail2Position.z = 8.1f;
			transform.Find("Childrens").transform.Find("Trail2").localPosition = trail2Position;
		}

		Transform background = transform.Find("Background").Find("Background");
		background.localScale = recBgScale;
	}

	public virtual void Update()
	{
		if (isMapMode)
			DragScreen();
	}

	/// <summary>
	/// The map drag in map mode, else the player's camera drag; z stays as the map mode set it.
	/// </summary>
	public virtual void LateUpdate()
	{
		// The player's info is looked up once, on first use, and then cached.
		if (!playerInfo)
			playerInfo = GameObject.Find("PlayerBox").GetComponent<PlayerInfo>();
		Vector2 drag = isMapMode ? cameraDrag : playerInfo.cameraDrag;
		// For example, a player at (3, 4) and a drag of (-1, 0.5) put this object at (2, 4.5),
		// with z unchanged.
		transform.position = new Vector3(playerInfo.transform.position.x + drag.x, playerInfo.transform.position.y + drag.y, transform.position.z);
	}

	public virtual void DragScreen()
	{
		// A press starts a drag unless it lands in the top 20% of the screen, or in the band from
		// 75% to 80% of the height when x is left of 20% of the width or within 0.1 × height of
		// the right edge. On a 1000 × 500 screen, y above 400 is ignored, and for y between 375
		// and 400, x below 200 or above 950 is ignored.
		if (Input.GetButtonDown("Click")
			&& (Input.mousePosition.x <= Screen.width - Screen.height * 0.1f
				|| !(Input.mousePosition.y > (Screen.height * 0.75f)))
			&& (Input.mousePosition.x >= Screen.width * 0.2f
				|| !(Input.mousePosition.y > (Screen.height * 0.75f)))
			&& !(Input.mousePosition.y > (Screen.height * 0.8f))
			)
		{
			StartDrag();
		}
		else if (Input.GetButton("Click") && isDragging)
		{
			// The offset runs opposite to the pointer's motion and scales with screen size.
			// Dragging from x 100 to x 300 on a 1000-wide screen with speed 10 gives 200 / 1000 ×
			// 10 × -1 = -2.
			cameraDrag.x = (Input.mousePosition.x - startDragPos.x) / Screen.width * dragSpeed * -1;
			cameraDrag.y = (Input.mousePosition.y - startDragPos.y) / Screen.height * dragSpeed * -1;
		}
		else if (isDragging)
		{
			// Once the button is up, the drag ends. Because EndDrag zeroes the offset, the view
			// snaps back over the player.
			EndDrag();
		}
	}

	/// <summary>
	/// Stores the screen position that DragScreen measures the offset from.
	/// </summary>
	public virtual void StartDrag()
	{
		Debug.Log("Start Drag");
		isDragging = true;
		startDragPos.x = Input.mousePosition.x;
		startDragPos.y = Input.mousePosition.y;
	}

	/// <summary>
	/// Clears the drag state and the offset, so LateUpdate puts this object back directly over the
	/// player.
	/// </summary>
	public virtual void EndDrag()
	{
		Debug.Log("EndDrag");
		isDragging = false;
		cameraDrag.x = 0;
		cameraDrag.y = 0;
		startDragPos.x = 0;
		startDragPos.y = 0;
	}
}
