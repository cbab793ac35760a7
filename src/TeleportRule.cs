/// <summary>
/// What triggers a teleport: TIME or SWITCH.
/// </summary>
public enum TeleportRule { TIME, SWITCH }
