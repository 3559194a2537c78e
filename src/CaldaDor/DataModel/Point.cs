/*
 * Plain 3D point with double coordinates. Equals compares x, y and z exactly, so 0.1 + 0.2 and 0.3
 * count as different values.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
namespace CaldaDor.DataModel
{
    public class Point : IEquatable<Point>
    {
        public double x { get; set; }
        public double y { get; set; }
        public double z { get; set; }

        public bool Equals(Point other)

        {
            return other != null && this.x == other.x && this.y == other.y && this.z == other.z;
        }

        public override string ToString()
        {
            return "(" + x.ToString() + "," + y.ToString() + "," + z.ToString() + ")";
        }
    }
}
