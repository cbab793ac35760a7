/// <summary>
/// How jumps are aimed; MimicInfo reverses its force under CLICKTARGET.
/// </summary>
public enum ControlMode { CLICKBOX, CLICKSTICK, CLICKTARGET }
