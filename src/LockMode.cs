/// <summary>
/// An enum with no named members, so only its default value exists.
/// </summary>
public enum LockMode { }
