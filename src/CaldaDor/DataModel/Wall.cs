/*
 * A wall record of points and incident line ids. Equals compares trim and both sequences in order
 * via SequenceEqualV2 but not uniqueId, so two walls with different ids and the same data compare
 * equal.
 */
using System;
using System.Collections.Generic;
namespace CaldaDor.DataModel
{
    public class Wall : IEquatable<Wall>
    {
        public string uniqueId { get; set; }
        public bool trim { get; set; }
        public List<Point> points { get; set; }
        public List<string> incidentLines { get; set; }

        public bool Equals(Wall other)
        {
            return other != null && other.trim == this.trim && other.points.SequenceEqualV2(this.points) && other.incidentLines.SequenceEqualV2(this.incidentLines);
        }
    }
}
