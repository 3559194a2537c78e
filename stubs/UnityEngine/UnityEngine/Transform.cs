// Part of the Unity engine stand-in: position, rotation, scale and the parent/children tree.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        [EngineState] internal Transform m_parent;
        [EngineState] internal List<Transform> m_children = new List<Transform>();
        Vector3 m_localPosition = Vector3.zero;
        Quaternion m_localRotation = Quaternion.identity;
        Vector3 m_localScale = Vector3.one;

        internal List<Transform> childList() { lock (GameObject.sync) return m_children.ToList(); }

        internal virtual void takeOver(Transform old)
        {
            m_gameObject = old.m_gameObject;
            m_parent = old.m_parent;
            m_children = old.m_children;
            m_localPosition = old.m_localPosition;
            m_localRotation = old.m_localRotation;
            m_localScale = old.m_localScale;
            if (m_parent != null) { var i = m_parent.m_children.IndexOf(old); if (i >= 0) m_parent.m_children[i] = this; }
            foreach (var c in m_children) c.m_parent = this;
            old.m_destroyed = true;
        }

        public Transform parent { get { return m_parent; } set { SetParent(value, true); } }
        public Transform root { get { var t = this; while (t.m_parent != null) t = t.m_parent; return t; } }
        public int childCount { get { return m_children.Count; } }
        public bool hasChanged { get; set; }

        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == m_parent) return;
            for (var a = p; a != null; a = a.m_parent) if (a == this) return;
            var wasActive = gameObject.activeInHierarchy;
            Vector3 wp = position; Quaternion wr = rotation; Vector3 ws = lossyScale;
            lock (GameObject.sync)
            {
                m_parent?.m_children.Remove(this);
                m_parent = p;
                p?.m_children.Add(this);
            }
            if (worldPositionStays)
            {
                position = wp; rotation = wr;
                var ps = p != null ? p.lossyScale : Vector3.one;
                m_localScale = new Vector3(ps.x != 0 ? ws.x / ps.x : ws.x, ps.y != 0 ? ws.y / ps.y : ws.y, ps.z != 0 ? ws.z / ps.z : ws.z);
            }
            var nowActive = gameObject.activeInHierarchy;
            if (wasActive != nowActive) Lifecycle.activationChanged(gameObject, nowActive);
        }

        public void SetPositionAndRotation(Vector3 position, Quaternion rotation) { this.position = position; this.rotation = rotation; }

        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; hasChanged = true; } }
        public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; hasChanged = true; } }
        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; hasChanged = true; } }
        public Vector3 localEulerAngles { get { return m_localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 position
        {
            get { var p = placer; return p != null ? p.TransformPoint(placedAt) : placedAt; }
            set { localPosition = m_parent != null ? m_parent.InverseTransformPoint(value) : value; }
        }

        /// <summary>As Unity places a root Screen Space - Overlay canvas: its pivot at the screen's centre whatever its parent and local position (UI world units are screen pixels, origin lower left).</summary>
        bool placedOnScreen { get { var c = this is RectTransform ? GetComponent<Canvas>() : null; return c != null && c.renderMode == RenderMode.ScreenSpaceOverlay && c.isRootCanvas; } }
        Transform placer { get { return m_parent != null && !placedOnScreen ? m_parent : null; } }
        Vector3 placedAt { get { return placedOnScreen ? new Vector3(Screen.width / 2f, Screen.height / 2f, 0f) : m_localPosition; } }
        public Quaternion rotation
        {
            get { return m_parent != null ? m_parent.rotation * m_localRotation : m_localRotation; }
            set { localRotation = m_parent != null ? Quaternion.Inverse(m_parent.rotation) * value : value; }
        }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        /// <summary>
        /// Multiplies scales axis by axis and ignores rotation; Unity derives it from the world
        /// matrix, so a rotated child under a non-uniform parent scale gets a different value
        /// there.
        /// </summary>
        public Vector3 lossyScale { get { return m_parent != null ? Vector3.Scale(m_parent.lossyScale, m_localScale) : m_localScale; } }

        public Vector3 forward { get { return rotation * Vector3.forward; } set { rotation = Quaternion.LookRotation(value); } }
        public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Quaternion.FromToRotation(Vector3.up, value); } }
        public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Quaternion.FromToRotation(Vector3.right, value); } }

        public Matrix4x4 localToWorldMatrix { get { var m = Matrix4x4.TRS(placedAt, m_localRotation, m_localScale); var p = placer; return p != null ? p.localToWorldMatrix * m : m; } }
        public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

        public Vector3 TransformPoint(Vector3 p)
        {
            var v = m_localRotation * Vector3.Scale(m_localScale, p) + placedAt;
            var t = placer;
            return t != null ? t.TransformPoint(v) : v;
        }
        public Vector3 TransformPoint(float x, float y, float z) { return TransformPoint(new Vector3(x, y, z)); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            var t = placer;
            var v = t != null ? t.InverseTransformPoint(p) : p;
            v = Quaternion.Inverse(m_localRotation) * (v - placedAt);
            return new Vector3(m_localScale.x != 0 ? v.x / m_localScale.x : v.x, m_localScale.y != 0 ? v.y / m_localScale.y : v.y, m_localScale.z != 0 ? v.z / m_localScale.z : v.z);
        }
        public Vector3 TransformDirection(Vector3 d) { return rotation * d; }
        public Vector3 InverseTransformDirection(Vector3 d) { return Quaternion.Inverse(rotation) * d; }
        public Vector3 TransformVector(Vector3 v) { return rotation * Vector3.Scale(lossyScale, v); }
        public Vector3 InverseTransformVector(Vector3 v) { var s = lossyScale; var r = Quaternion.Inverse(rotation) * v; return new Vector3(s.x != 0 ? r.x / s.x : r.x, s.y != 0 ? r.y / s.y : r.y, s.z != 0 ? r.z / s.z : r.z); }

        public void Translate(Vector3 translation) { Translate(translation, Space.Self); }
        public void Translate(Vector3 translation, Space relativeTo) { position += relativeTo == Space.World ? translation : TransformDirection(translation); }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 eulers) { Rotate(eulers, Space.Self); }
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            var q = Quaternion.Euler(eulers);
            if (relativeTo == Space.Self) localRotation = localRotation * q;
            else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
        public void Rotate(Vector3 axis, float angle) { Rotate(axis, angle, Space.Self); }
        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            if (relativeTo == Space.Self) localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
            else rotation = Quaternion.AngleAxis(angle, axis) * rotation;
        }
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
        public void LookAt(Transform target) { LookAt(target.position, Vector3.up); }
        public void LookAt(Vector3 worldPosition) { LookAt(worldPosition, Vector3.up); }
        public void LookAt(Vector3 worldPosition, Vector3 worldUp) { var d = worldPosition - position; if (d.sqrMagnitude > 0f) rotation = Quaternion.LookRotation(d, worldUp); }

        public Transform GetChild(int index)
        {
            lock (GameObject.sync)
            {
                if (index < 0 || index >= m_children.Count) throw new UnityException("Transform child out of bounds");
                return m_children[index];
            }
        }
        /// <summary>
        /// A root transform always gives 0 here; Unity gives its place among the scene's root
        /// objects.
        /// </summary>
        public int GetSiblingIndex() { return m_parent != null ? m_parent.m_children.IndexOf(this) : 0; }
        public void SetSiblingIndex(int index)
        {
            // Root transforms keep their order here; Unity moves them among the scene's roots.
            if (m_parent == null) return;
            lock (GameObject.sync)
            {
                var l = m_parent.m_children; l.Remove(this);
                l.Insert(Math.Max(0, Math.Min(index, l.Count)), this);
            }
        }
        public void SetAsFirstSibling() { SetSiblingIndex(0); }
        public void SetAsLastSibling() { SetSiblingIndex(int.MaxValue); }
        public void DetachChildren() { foreach (var c in childList()) c.SetParent(null); }
        public bool IsChildOf(Transform p) { for (var t = this; t != null; t = t.m_parent) if (t == p) return true; return false; }

        public Transform Find(string n)
        {
            if (n == null) return null;
            var t = this;
            foreach (var part in n.Split('/'))
            {
                if (part.Length == 0) continue;
                if (part == "..") { t = t.m_parent; if (t == null) return null; continue; }
                t = t.childList().FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        [Obsolete] public Transform FindChild(string n) { return Find(n); }

        /// <summary>
        /// Walks a copy of the child list, so reparenting children inside the loop still visits
        /// each one; Unity's enumerator reads live indexes and can skip children.
        /// </summary>
        public IEnumerator GetEnumerator() { return childList().GetEnumerator(); }
    }
}
