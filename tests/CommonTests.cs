/*
 * xUnit tests that pin Common's results: step costs between velocity cells and between feature
 * cells, including descents, NaN heights and mixed cell kinds; the order in which the flat-terrain
 * velocity rules apply; how InitColors treats each array length; and method names built from the
 * reflected type.
 */
using System;
using System.Linq;
using Grid;
using LeastCostPathUI;
using Xunit;

public class CommonTests
{
    [Theory]
    [InlineData(0, 5, 2, 4, 38.333)]            // the documented example: 10/3 + 5*7
    [InlineData(5, 0, 2, 4, 3.333)]             // a descent costs as flat ground
    [InlineData(0, 0, 0.5, 1, 35.833)]          // a mean below 0.99 adds 0.3*7.5*10
    [InlineData(0, double.NaN, 2, 4, 1000)]     // NaN becomes 100 per unit of distance
    public void StepCostBetweenVelocityCells(double h0, double h1, double v0, double v1, double expected)
    {
        // Heights are the first and fourth arguments, slopes the third and sixth, and distance the
        // last. In the third case, velocities 0.5 and 1 average 0.75, so 10/0.75 = 13.333, and
        // adding 22.5 gives 35.833.
        double cost = Common.CostPath_StepCost(
            h0, new MapPointVelocity(v0), 0.2, h1, new MapPointVelocity(v1), 0.4, 10);

        Assert.Equal(expected, cost, 3);
    }

    [Theory]
    [InlineData(0, 36.786)]                     // velocity 0.7 each: 10/0.7 + 0.3*7.5*10
    [InlineData(double.NaN, 9999)]
    public void StepCostBetweenFeatureCells(double h1, double expected)
    {
        MapPointFeatures cell = new MapPointFeatures("IntertidalZone", "HardwoodForest");

        // The same cell serves as both ends; a NaN height here yields the fixed 9999 rather than
        // the 100 per unit of distance seen for velocity cells.
        Assert.Equal(expected, Common.CostPath_StepCost(0, cell, 0.2, h1, cell, 0.4, 10), 3);
    }

    [Fact]
    public void StepCostBetweenMixedCellsThrows()
    {
        MapPoint velocity = new MapPointVelocity(1);
        MapPoint features = new MapPointFeatures("OpenWood");

        // Cells of different kinds throw whichever of them comes first.
        Assert.Throws<NotImplementedException>(() => Common.CostPath_StepCost(0, velocity, 0, 0, features, 0, 1));
        Assert.Throws<NotImplementedException>(() => Common.CostPath_StepCost(0, features, 0, 0, velocity, 0, 1));
    }

    /// <summary>
    /// Impassable outranks IntertidalZone, and CrossableStreet gives 0 beside it; an unrecognised
    /// name such as Meadow is dropped, leaving IntertidalZone's 0.9.
    /// </summary>
    [Theory]
    [InlineData(0.01, "IntertidalZone", "Impassable")]
    [InlineData(0, "CrossableStreet", "IntertidalZone")]
    [InlineData(1, "HardwoodForest", "HighBrush")]
    [InlineData(0.7, "IntertidalZone", "LightBrush", "HardwoodForest")]
    [InlineData(0.4, "IntertidalZone", "LightBrush")]
    [InlineData(0.15, "IntertidalZone", "OpenWood")]
    [InlineData(0.9, "IntertidalZone", "Meadow")]
    public void FlatTerrainVelocityFollowsTheRulesInOrder(double expected, params string[] features)
    {
        ClassifiedMapPointFeatures cell = new ClassifiedMapPointFeatures(new MapPointFeatures(features));

        Assert.Equal(expected, Common.ComputeFlatTerrainVelocity(cell));
    }

    [Fact]
    public void InitColorsFillsTheRainbowOf256()
    {
        byte[] r = new byte[256], g = new byte[256], b = new byte[256];

        // Length 256 returns 0 and gets the full table.
        Assert.Equal(0, Common.InitColors(r, g, b));
        Assert.Equal(new byte[] { 255, 252, 0 }, new[] { r[42], g[42], b[42] });
        Assert.Equal(new byte[] { 0, 255, 6 }, new[] { r[87], g[87], b[87] });
        Assert.Equal(new byte[] { 255, 0, 3 }, new[] { r[255], g[255], b[255] });
    }

    [Fact]
    public void InitColorsShiftsTheTableOf62AndIgnoresOtherLengths()
    {
        byte[] r60 = new byte[60], g60 = new byte[60], b60 = new byte[60];
        // Filled arrays start at 7, so the first two entries of the 62-long set and every entry of
        // the 61-long one show whether InitColors wrote there.
        byte[] r = Filled(62), g = Filled(62), b = Filled(62);
        byte[] other = Filled(61);

        Common.InitColors(r60, g60, b60);
        Common.InitColors(r, g, b);
        Common.InitColors(other, other, other);

        Assert.Equal(new byte[] { 7, 7 }, r.Take(2));
        Assert.Equal(r60, r.Skip(2));
        Assert.Equal(g60, g.Skip(2));
        Assert.Equal(b60, b.Skip(2));
        Assert.Equal(new byte[] { 255, 225, 255, 30 }, new[] { r60[0], g60[9], b60[40], b60[59] });
        Assert.Equal(Filled(61), other);
    }

    [Fact]
    public void GetMethodNameNamesTheReflectedType()
    {
        Assert.Equal("CommonTests.GetMethodNameNamesTheReflectedType",
            Common.GetMethodName(typeof(CommonTests).GetMethod(nameof(GetMethodNameNamesTheReflectedType))));
        // Step is declared on Base but looked up through Derived, and the name uses Derived.
        Assert.Equal("Derived.Step", Common.GetMethodName(typeof(Derived).GetMethod(nameof(Base.Step))));
    }

    public static byte[] Filled(int length)
    {
        return Enumerable.Repeat((byte)7, length).ToArray();
    }

    public class Base
    {
        public void Step()
        {
        }
    }

    public class Derived : Base
    {
    }
}
