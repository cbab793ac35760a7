/// <summary>
/// The direction of travel along a teleport path: FORWARD or BACKWARD.
/// </summary>
public enum TeleportingDirection { FORWARD, BACKWARD }
