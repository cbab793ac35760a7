/// <summary>
/// The two kinds of teleport path: LOOP and ZIGZAG.
/// </summary>
public enum TeleportingPath { LOOP, ZIGZAG }
