/// <summary>
/// Layout variant; GameplayInfo doubles the sprite multiplier for HD.
/// </summary>
public enum AppVariation { SD, HD }
