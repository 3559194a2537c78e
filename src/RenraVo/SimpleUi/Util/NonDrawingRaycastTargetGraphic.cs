/*
 * A UI Graphic that ignores dirty calls and builds an empty mesh, so it draws nothing but can
 * still act as a raycast target.
 */
using UnityEngine.UI;

namespace RenraVo.SimpleUi.Util
{
	public class NonDrawingRaycastTargetGraphic : Graphic
	{
		public override void SetMaterialDirty()
		{
		}

		public override void SetVerticesDirty()
		{
		}

		protected override void OnPopulateMesh(VertexHelper vh)
		{
			vh.Clear();
		}
	}
}
