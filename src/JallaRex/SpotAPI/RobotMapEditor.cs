/*
 * Checks that two waypoint IDs both exist in a wrapped RobotMap, returning a BotError naming the
 * missing ID and the map id. It then awaits a lookup of each waypoint in turn, and a null result
 * means both checks passed and both lookups completed.
 */
using System;
using Elraria.Api;
using Google.Protobuf;
using System.Threading.Tasks;

namespace JallaRex.SpotAPI
{   
    public class RobotMapEditor
    {
        private RobotMap originalMap;
        private RobotMap map;

        public RobotMapEditor(RobotMap map)
        {
            originalMap = map;
            this.map = map;
        }

        /// <summary>
        /// Returns a BotError if it occurs during the calls to the Robot.
        /// </summary>
        /// <param name="wpIdFrom"></param>
        /// <param name="wpIdTo"></param>
        /// <returns></returns>
        public async Task<BotError> connectTwoWaypoints(string wpIdFrom, string wpIdTo)
        {
            // Both IDs are validated before any await, so a missing waypoint returns immediately
            // with code none and no lookup is made.
            if (!map.hasWaypoint(wpIdFrom))
                return new BotError("Waypoint: " + wpIdFrom + " is not in the map " + map.id, BotErrorCode.none);
                
            if (!map.hasWaypoint(wpIdTo))
                return new BotError("Waypoint: " + wpIdTo + " is not in the map " + map.id, BotErrorCode.none);
            
            await map.getWaypointByID(wpIdFrom);
                        
            await map.getWaypointByID(wpIdTo);

            return null;
        }
    }
}
