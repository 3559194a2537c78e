/*
 * Builds a single key string by joining an edge's from- and to-waypoint IDs.
 */
using Elraria.Api.GraphNav;

public static class EdgeExtension
{
    public static string combinedID(this Edge edge)
    {
        return edge.Id.FromWaypoint + edge.Id.ToWaypoint;
    }
}
