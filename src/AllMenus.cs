using System;
using UnityEngine;

/// <summary>
/// The main menu's state and pages; switching moves each menu's axis in or out of view.
/// </summary>
[Serializable]
public class AllMenus : MonoBehaviour {

[NonSerialized]
public static bool everythingOpen;

public MenuState state;

public int levelPage;

public int totalLevelPages;

public MenuMovementState[] menus;

public virtual void SwitchToMain()
{
	state = MenuState.MAIN;
	foreach (MenuMovementState menu in menus)
	{
		menu.axis.localPosition = menu.mainInPos;
	}
}

public virtual void SwitchToPets()
{
	state = MenuState.PETS;
	foreach (MenuMovementState menu in menus)
	{
		menu.axis.localPosition = menu.mainOutPos;
	}
}

}
