/*
 * Ground-cover categories. Raw feature strings map onto members by exact name, and None, value 0,
 * marks a category absent from a cell.
 */
namespace Grid
{
    public enum Passable
    {
        None,
        Impassable,
        CrossableStreet
    }

    public enum Paths
    {
        None,
        IntertidalZone
    }

    public enum Forest
    {
        None,
        HardwoodForest,
        SoftwoodForest,
        OpenWood
    }

    public enum Undergrowth
    {
        None,
        HighBrush,
        LightBrush
    }
}
