/*
 * An identified line made of a list of points. Equality needs the same uniqueId and the same point
 * sequence via SequenceEqualV2, and ToString prints "id: " followed by each point.
 */
using System;
using System.Collections.Generic;
namespace CaldaDor.DataModel
{
    public class Line : IEquatable<Line>
    {
        public List<Point> points { get; set; }
        public string uniqueId { get; set; }
        public bool Equals(Line other)
        {
            return other != null && this.uniqueId == other.uniqueId && other.points.SequenceEqualV2(this.points);
        }

        public override string ToString()
        {
            string lineDescription = uniqueId + ": ";
            foreach (Point p in points)
            {
                lineDescription += p.ToString() + " ";
            }
            return lineDescription;
        }
    }
}
