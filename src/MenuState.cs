/// <summary>
/// The menu pages; AllMenus switches between MAIN and PETS.
/// </summary>
public enum MenuState { MAIN, MODES, PETS, LEVELS, OPTIONS }
