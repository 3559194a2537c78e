/*
 * Holds walls, lines and a camera height together as plain data.
 */
using System.Collections.Generic;
namespace CaldaDor.DataModel
{
    public class MeasurementTools
    {
        public List<Wall> walls { get; set; }
        public List<Line> lines { get; set; }
        public double cameraHeight { get; set; }
    }
}
