/*
 * Draws a line from this object to startGO with the Shapes Line component on a child named "Line".
 * The line is 10 units thick and uses the speedmode_line sprite. Each frame the end point is
 * recomputed, so the line follows both objects.
 */
using UnityEngine;
using ThisOtherThing.UI.Shapes;
using RenraVo.SimpleUi;
using ThisOtherThing.UI.GeoUtils;
using ThisOtherThing.UI.ShapeUtils;
using RenraVo.SimpleUi.Util;

public class DottedLine : MonoBehaviour
{
    Vector2[] positions = new Vector2[2];
    public GameObject startGO;

    Line lineRenderer;

    void Start()
    {
        var lineGameObject = 
            base.gameObject.aEx_GetOrAddChild("Line");
        // The child gets a world scale of one, so the point offsets are not scaled by the parents.
        lineGameObject.transform.setGlobalScale(Vector3.one);

        lineGameObject.aEx_GetOrAddComponent<CanvasRenderer>();
        lineRenderer = lineGameObject.aEx_GetOrAddComponent<Line>();
        lineRenderer.Sprite = IO.loadAsset<Sprite>("speedmode_line");

        positions[0] = base.transform.position;
        positions[1] = base.transform.position;

        lineRenderer.OutlineProperties = new OutlineProperties() {
            LineWeight = 10
        };

        // positions is shared with the line's point list, and Update rewrites it in place.
        lineRenderer.PointListsProperties.PointListProperties = new PointsList.PointListProperties[] 
        {
            new PointsList.PointListProperties() { Positions = positions },
        };
    }

    void Update()
    {
        if (startGO == null) return;

        positions[0] = Vector2.zero;
        // The start point is this object's origin and the end point is the world offset to
        // startGO. For example, at (100,50) with startGO at (160,130), the points are (0,0) and
        // (60,80).
        positions[1] = startGO.transform.position - this.transform.position;
        
        lineRenderer.PointListsProperties.PointListProperties[0].Positions = positions;
        // The mesh is rebuilt by force because the points changed within the same array.
        lineRenderer.ForceMeshUpdate();
    }
}
