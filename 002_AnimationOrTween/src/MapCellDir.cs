/// <summary>
/// Cell directions Up, Right, Down as consecutive integers from zero.
/// </summary>
public enum MapCellDir
{
    Up = 0,
    Right = 1,
    Down = 2,
}
