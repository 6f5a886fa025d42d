/// <summary>
/// The four swipe directions an arrow can ask for.
/// </summary>
public enum ArrowDirection { Up, Down, Left, Right }
