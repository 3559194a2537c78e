// Part of the Unity engine stand-in: a UI transform with anchors, pivot and size (a resize keeps each child at its anchors; no layout groups run).
using System;

namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        public enum Edge { Left = 0, Right = 1, Top = 2, Bottom = 3 }
        public enum Axis { Horizontal = 0, Vertical = 1 }

        Vector2 m_anchorMin = new Vector2(0.5f, 0.5f);
        Vector2 m_anchorMax = new Vector2(0.5f, 0.5f);
        Vector2 m_sizeDelta = new Vector2(100f, 100f);
        Vector2 m_pivot = new Vector2(0.5f, 0.5f);

        public Vector2 anchorMin { get { return m_anchorMin; } set { m_anchorMin = value; } }
        public Vector2 anchorMax { get { return m_anchorMax; } set { m_anchorMax = value; } }
        public Vector2 pivot { get { return m_pivot; } set { m_pivot = value; } }
        public Vector2 sizeDelta { get { return m_sizeDelta; } set { var before = rect.size; m_sizeDelta = value; resized(before); } }

        public Vector2 anchoredPosition
        {
            // The anchored position here is just the x and y of localPosition, whatever the
            // anchors. In Unity it is measured from the anchor reference point, so the two agree
            // only when the anchors sit at the parent's pivot.
            get { return new Vector2(localPosition.x, localPosition.y); }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
        public Vector3 anchoredPosition3D
        {
            get { return localPosition; }
            set { localPosition = value; }
        }

        Vector2 parentSize()
        {
            var p = parent as RectTransform;
            return p != null ? p.rect.size : new Vector2(Screen.width, Screen.height);
        }

        public Rect rect
        {
            get
            {
                var ps = parentSize();
                var size = new Vector2(m_sizeDelta.x + (m_anchorMax.x - m_anchorMin.x) * ps.x, m_sizeDelta.y + (m_anchorMax.y - m_anchorMin.y) * ps.y);
                return new Rect(-m_pivot.x * size.x, -m_pivot.y * size.y, size.x, size.y);
            }
        }

        public Vector2 offsetMin
        {
            get { return anchoredPosition - Vector2.Scale(m_sizeDelta, m_pivot); }
            set
            {
                var d = value - offsetMin;
                sizeDelta -= d;
                anchoredPosition += Vector2.Scale(d, Vector2.one - m_pivot);
            }
        }
        public Vector2 offsetMax
        {
            get { return anchoredPosition + Vector2.Scale(m_sizeDelta, Vector2.one - m_pivot); }
            set
            {
                var d = value - offsetMax;
                sizeDelta += d;
                anchoredPosition += Vector2.Scale(d, m_pivot);
            }
        }

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            var ps = parentSize();
            var i = (int)axis;
            var sd = m_sizeDelta;
            sd[i] = size - (m_anchorMax[i] - m_anchorMin[i]) * ps[i];
            sizeDelta = sd;
        }

        public void SetInsetAndSizeFromParentEdge(Edge edge, float inset, float size)
        {
            int axis = edge == Edge.Top || edge == Edge.Bottom ? 1 : 0;
            bool end = edge == Edge.Top || edge == Edge.Right;
            var a = end ? 1f : 0f;
            var amin = m_anchorMin; amin[axis] = a; m_anchorMin = amin;
            var amax = m_anchorMax; amax[axis] = a; m_anchorMax = amax;
            // The size goes into the field, not the sizeDelta property, so resized never runs and
            // children keep their localPosition. In Unity, children follow their anchors after
            // this call.
            var sd = m_sizeDelta; sd[axis] = size; m_sizeDelta = sd;
            var ap = anchoredPosition;
            ap[axis] = end ? -inset - size * (1f - m_pivot[axis]) : inset + size * m_pivot[axis];
            anchoredPosition = ap;
        }

        /// <summary>As Unity lays out children: when this rect's size changes, each child keeps its place to its anchors.</summary>
        void resized(Vector2 before)
        {
            var d = rect.size - before;
            if (d == Vector2.zero) return;
            foreach (var c in childList())
            {
                var r = c as RectTransform;
                if (r == null) continue;
                var stretch = r.m_anchorMax - r.m_anchorMin;
                r.localPosition += (Vector3)Vector2.Scale(d, r.m_anchorMin + Vector2.Scale(stretch, r.m_pivot) - m_pivot);
                r.resized(r.rect.size - Vector2.Scale(stretch, d));
            }
        }

        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            var r = rect;
            fourCornersArray[0] = new Vector3(r.x, r.y, 0f);
            fourCornersArray[1] = new Vector3(r.x, r.yMax, 0f);
            fourCornersArray[2] = new Vector3(r.xMax, r.yMax, 0f);
            fourCornersArray[3] = new Vector3(r.xMax, r.y, 0f);
        }

        public void GetWorldCorners(Vector3[] fourCornersArray)
        {
            GetLocalCorners(fourCornersArray);
            for (int i = 0; i < 4; i++) fourCornersArray[i] = TransformPoint(fourCornersArray[i]);
        }

        public void ForceUpdateRectTransforms() { }
    }
}
