/// <summary>
/// The four teleport sides: RIGHT, LEFT, UP and DOWN.
/// </summary>
public enum TeleportSide { RIGHT, LEFT, UP, DOWN }
