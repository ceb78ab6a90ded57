/*
 * Provides static helpers for a least-cost-path tool: a cost for one step between two grid cells,
 * a speed lookup for classified terrain, fixed color ramps, and a method-name formatter.
 * CostPath_StepCost picks its formula by the runtime type of both map points. For feature points
 * it wraps each point as classified features, asks ComputeFlatTerrainVelocity for a speed, then
 * combines the speeds, the climb and the slope into a cost. InitColors fills caller-owned arrays
 * in place. No method here keeps state, so they can be called in any order.
 */
using System;
using System.Windows.Forms;
using System.Data.OleDb;

namespace LeastCostPathUI
{
    /// <summary>
    /// Holds only static methods; no instance state is kept.
    /// </summary>
    public class Common
    {
        /// <summary>
        /// Returns the cost of moving the given distance between cells of height h0 and h1. Both
        /// points must be velocity points or both feature points; any other pairing throws
        /// NotImplementedException. Only climbing is charged, at 7 per unit of height gained,
        /// because a negative height change is clamped to zero.
        /// </summary>
        public static double CostPath_StepCost(
            double h0, Grid.MapPoint m0, double slope0_2,
            double h1, Grid.MapPoint m1, double slope1_2,
            double distance)
        {
            if (m0 is Grid.MapPointVelocity && m1 is Grid.MapPointVelocity)
            {
                Grid.MapPointVelocity mp0 = (Grid.MapPointVelocity)m0;
                Grid.MapPointVelocity mp1 = (Grid.MapPointVelocity)m1;
                double vangleMean = (mp0.Velocity + mp1.Velocity) / 2;
                double delta_h = h1 - h0;
                if (delta_h < 0)
                {
                    delta_h = 0;
                }

                // Example: distance 10, velocities 1 and 1, and a climb from 3 to 5 give 10/1 +
                // 2*7 = 24.
                double sum = distance / vangleMean + delta_h * 7;

                // A mean speed below 0.99 adds a slope term. Example: distance 10, mean speed 0.5
                // and slopes 0.2 and 0.4 give 20 + 0.3*7.5*10 = 42.5.
                if (vangleMean < 0.99)
                {
                    //vangle is invalid
                    double slopeMean = (slope0_2 + slope1_2) / 2;
                    sum += (slopeMean) * 7.5 * distance;
                }

                // NaN arises, for example, when the distance and the mean speed are both zero
                // (0/0). Such a step is priced at 100 times its distance.
                if (double.IsNaN(sum))
                {
                    return distance * 100;
                }

                return sum;
            }
            else if (m0 is Grid.MapPointFeatures && m1 is Grid.MapPointFeatures)
            {
                // Each feature point is wrapped as classified features so that
                // ComputeFlatTerrainVelocity can read its category fields.
                Grid.ClassifiedMapPointFeatures cmp0 = new Grid.ClassifiedMapPointFeatures((Grid.MapPointFeatures)m0);
                Grid.ClassifiedMapPointFeatures cmp1 = new Grid.ClassifiedMapPointFeatures((Grid.MapPointFeatures)m1);

                double v0 = ComputeFlatTerrainVelocity(cmp0);
                double v1 = ComputeFlatTerrainVelocity(cmp1);
                double vangleMean = (v0 + v1) / 2;

                double delta_h = h1 - h0;
                if (delta_h < 0)
                {
                    delta_h = 0;
                }

                // This is the same formula as the velocity branch, using the looked-up speeds. Two
                // cells of speed 0 give a mean of 0, so any positive distance yields an infinite
                // cost.
                double sum = distance / vangleMean + delta_h * 7;

                if (vangleMean < 0.99)
                {
                    //vangle is invalid
                    double slopeMean = (slope0_2 + slope1_2) / 2;
                    sum += (slopeMean) * 7.5 * distance;
                }

                // Unlike the velocity branch, NaN gets a fixed cost of 9999 regardless of
                // distance.
                if (double.IsNaN(sum))
                {
                    return 9999;
                }

                return sum;
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Maps a classified cell to a speed factor. The tests run in order and the first match
        /// wins. Only cells whose Paths is IntertidalZone get past the third test, so the forest
        /// and undergrowth speeds apply only to them.
        /// </summary>
        public static double ComputeFlatTerrainVelocity(Grid.ClassifiedMapPointFeatures cm)
        {
            if (cm.Passable == Grid.Passable.Impassable)
            {
                return 0.01;
            }
            else if (cm.Passable == Grid.Passable.CrossableStreet && cm.Paths == Grid.Paths.IntertidalZone)
            {
                return 0;
            }
            else if (cm.Paths != Grid.Paths.IntertidalZone)
            {
                return 1;
            }
            else if (cm.Forest == Grid.Forest.HardwoodForest ||
                     cm.Undergrowth == Grid.Undergrowth.HighBrush)
            {
                return 0.7;
            }
            else if (cm.Forest == Grid.Forest.SoftwoodForest ||
                     cm.Undergrowth == Grid.Undergrowth.LightBrush)
            {
                return 0.4;
            }
            else if (cm.Forest == Grid.Forest.OpenWood)
            {
                return 0.15;
            }
            else
            {
                return 0.9;
            }
        }

        /// <summary>
        /// Fills r, g and b in place with a six-segment color ramp chosen by r.Length; g and b must
        /// be at least as long as r. Any length other than 256, 60 or 62 leaves the arrays
        /// unchanged. The return value is always 0.
        /// </summary>
        public static int InitColors(byte[] r, byte[] g, byte[] b)
        {
            int i;

            if (r.Length == 256)
            {
                //The colormap is interpolated from the following colors:
                //  (1,0,0)->(1,1,0)->(0,1,0)->(0,1,1)->(0,0,1)->(1,0,1)

                for (i = 0; i < 42 + 1; i++)
                {
                    byte level = (byte)i;
                    r[i] = (byte)255;
                    g[i] = (byte)(6 * level);
                    b[i] = (byte)0;
                }
                for (; i < 85 + 1; i++)
                {
                    byte level = (byte)(i - (42 + 1));
                    r[i] = (byte)(255 - 6 * level);
                    g[i] = (byte)255;
                    b[i] = (byte)0;
                }
                for (; i < 128 + 1; i++)
                {
                    byte level = (byte)(i - (85 + 1));
                    g[i] = (byte)255;
                    b[i] = (byte)(6 * level);
                    r[i] = 0;

                }
                for (; i < 170 + 1; i++)
                {
                    byte level = (byte)(i - (128 + 1));
                    g[i] = (byte)(255 - 6 * level);
                    b[i] = (byte)255;
                    r[i] = 0;
                }
                for (; i < 212 + 1; i++)
                {
                    byte level = (byte)(i - (170 + 1));
                    b[i] = (byte)255;
                    r[i] = (byte)(6 * level);
                    g[i] = 0;
                }
                for (; i < 255 + 1; i++)
                {
                    byte level = (byte)(i - (212 + 1));
                    b[i] = (byte)(255 - 6 * level);
                    r[i] = (byte)255;
                    g[i] = 0;
                }
            }
            else if (r.Length == 60)
            {
                // Six segments of ten entries each, with a step of 25, so a rising channel runs
                // from 0 to 225 and a falling one from 255 to 30.
                for (i = 0; i < 10; i++)
                {
                    byte level = (byte)i;
                    r[i] = (byte)255;
                    g[i] = (byte)(25 * level);
                    b[i] = (byte)0;
                }
                for (; i < 20; i++)
                {
                    byte level = (byte)(i - 10);
                    r[i] = (byte)(255 - 25 * level);
                    g[i] = (byte)255;
                    b[i] = (byte)0;
                }
                for (; i < 30; i++)
                {
                    byte level = (byte)(i - 20);
                    g[i] = (byte)255;
                    b[i] = (byte)(25 * level);
                    r[i] = 0;

                }
                for (; i < 40; i++)
                {
                    byte level = (byte)(i - 30);
                    g[i] = (byte)(255 - 25 * level);
                    b[i] = (byte)255;
                    r[i] = 0;
                }
                for (; i < 50; i++)
                {
                    byte level = (byte)(i - 40);
                    b[i] = (byte)255;
                    r[i] = (byte)(25 * level);
                    g[i] = 0;
                }
                for (; i < 60; i++)
                {
                    byte level = (byte)(i - 50);
                    b[i] = (byte)(255 - 25 * level);
                    r[i] = (byte)255;
                    g[i] = 0;
                }
            }
            else if (r.Length == 62)
            {
                // This is the 60-entry ramp shifted up by two. Entries 0 and 1 are never written
                // and keep whatever the caller put there.
                for (i = 2; i < 12; i++)
                {
                    byte level = (byte)(i - 2);
                    r[i] = (byte)255;
                    g[i] = (byte)(25 * level);
                    b[i] = (byte)0;
                }
                for (; i < 22; i++)
                {
                    byte level = (byte)(i - 12);
                    r[i] = (byte)(255 - 25 * level);
                    g[i] = (byte)255;
                    b[i] = (byte)0;
                }
                for (; i < 32; i++)
                {
                    byte level = (byte)(i - 22);
                    g[i] = (byte)255;
                    b[i] = (byte)(25 * level);
                    r[i] = 0;

                }
                for (; i < 42; i++)
                {
                    byte level = (byte)(i - 32);
                    g[i] = (byte)(255 - 25 * level);
                    b[i] = (byte)255;
                    r[i] = 0;
                }
                for (; i < 52; i++)
                {
                    byte level = (byte)(i - 42);
                    b[i] = (byte)255;
                    r[i] = (byte)(25 * level);
                    g[i] = 0;
                }
                for (; i < 62; i++)
                {
                    byte level = (byte)(i - 52);
                    b[i] = (byte)(255 - 25 * level);
                    r[i] = (byte)255;
                    g[i] = 0;
                }
            }

            return 0;
        }

        /// <summary>
        /// Parse reflection method info into TypeName.MethodName format
        /// </summary>
        /// <returns>
        /// example output : ToolAnalysis.Cost_Connectivity
        /// </returns>
        public static string GetMethodName(System.Reflection.MethodInfo methodInfo)
        {
            // ReflectedType is the type the MethodInfo was obtained through. Only its short Name
            // is used, so the namespace is left out.
            return String.Format("{0}.{1}", methodInfo.ReflectedType.Name, methodInfo.Name);
        }

    }
}
