using System;
using UnityEngine;

/// <summary>
/// The tutorial's pages; TutorialArrow turns them.
/// </summary>
[Serializable]
public class TutorialScreens : MonoBehaviour {

public int screenPage;

public int totalPages;

}
