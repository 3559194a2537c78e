// Stand-in for the line of the "Shapes for Unity UI" asset (ThisOtherThing.UI.Shapes, not served):
// a UI graphic holding its sprite, outline weight and point lists; nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace ThisOtherThing.UI.Shapes
{
    public class Line : MaskableGraphic
    {
        public Sprite Sprite;
        public GeoUtils.OutlineProperties OutlineProperties = new GeoUtils.OutlineProperties();
        public ShapeUtils.PointsList.PointListsProperties PointListsProperties = new ShapeUtils.PointsList.PointListsProperties();

        /// Redraws the line after its points changed.
        public void ForceMeshUpdate()
        {
            SetVerticesDirty();
        }
    }
}

namespace ThisOtherThing.UI.GeoUtils
{
    [System.Serializable]
    public class OutlineProperties
    {
        public float LineWeight = 2f;
    }
}

namespace ThisOtherThing.UI.ShapeUtils
{
    public class PointsList
    {
        [System.Serializable]
        public class PointListsProperties
        {
            public PointListProperties[] PointListProperties = new PointListProperties[0];
        }

        [System.Serializable]
        public class PointListProperties
        {
            public Vector2[] Positions = new Vector2[0];
        }
    }
}
