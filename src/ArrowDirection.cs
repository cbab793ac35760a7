/// <summary>
/// The two directions an arrow can point: UP and DOWN.
/// </summary>
public enum ArrowDirection { UP, DOWN }
