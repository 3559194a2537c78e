// Stand-in for the rectangle of the "Shapes for Unity UI" asset (ThisOtherThing.UI.Shapes, not
// served): a UI graphic holding the fill and outline settings the code sets; nothing is drawn.
using UnityEngine;
using UnityEngine.UI;

namespace ThisOtherThing.UI.Shapes
{
    public class Rectangle : MaskableGraphic
    {
        public GeoUtils.ShapeProperties ShapeProperties = new GeoUtils.ShapeProperties();

        /// Redraws the shape after its settings changed.
        public void ForceMeshUpdate()
        {
            SetVerticesDirty();
        }
    }
}

namespace ThisOtherThing.UI.GeoUtils
{
    [System.Serializable]
    public class ShapeProperties
    {
        public bool DrawFill = true;
        public bool DrawOutline;
        public Color FillColor = Color.white;
        public Color OutlineColor = Color.white;
    }
}
