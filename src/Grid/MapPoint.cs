namespace Grid
{
    /// <summary>
    /// A grid cell's point data. The kinds of cell derive from it.
    /// </summary>
    public abstract class MapPoint
    {
    }
}
