/*
 * Prints sample results from Common: the step cost between two velocity cells and between two
 * feature cells, the flat-terrain velocity of a classified cell, the first five colours of a
 * 60-entry table and the name built for Main.
 */
using System;
using Grid;
using LeastCostPathUI;

public static class Program
{
    public static void Main()
    {
        // Distance 10, velocities 2 and 4, a climb of 5 and slopes 0.2 and 0.4.
        double velocityCost = Common.CostPath_StepCost(
            0, new MapPointVelocity(2), 0.2, 5, new MapPointVelocity(4), 0.4, 10);
        Console.WriteLine("Step cost between velocity cells: {0:F2}", velocityCost);

        MapPointFeatures shore = new MapPointFeatures("IntertidalZone", "LightBrush");
        MapPointFeatures wood = new MapPointFeatures("IntertidalZone", "HardwoodForest");
        double featureCost = Common.CostPath_StepCost(0, shore, 0.2, 0, wood, 0.4, 10);
        Console.WriteLine("Step cost between feature cells: {0:F2}", featureCost);

        double velocity = Common.ComputeFlatTerrainVelocity(new ClassifiedMapPointFeatures(shore));
        Console.WriteLine("Flat-terrain velocity of the shore cell: {0}", velocity);

        // Length 60 is one of the sizes InitColors fills; the tests show that a 61-entry array is
        // left as it was.
        byte[] r = new byte[60], g = new byte[60], b = new byte[60];
        Common.InitColors(r, g, b);
        for (int i = 0; i < 5; i++)
        {
            Console.WriteLine("Colour {0}: ({1}, {2}, {3})", i, r[i], g[i], b[i]);
        }

        Console.WriteLine(Common.GetMethodName(typeof(Program).GetMethod(nameof(Main))));
    }
}
