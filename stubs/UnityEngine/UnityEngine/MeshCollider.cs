// Part of the Unity engine stand-in: a collider on a mesh (by default the object's MeshFilter mesh);
// a ray cast finds the nearest triangle hit and its interpolated texture coordinate.
namespace UnityEngine
{
    public sealed class MeshCollider : Collider
    {
        Mesh m_sharedMesh;
        public Mesh sharedMesh {
            get { if (m_sharedMesh == null) { var f = GetComponent<MeshFilter>(); if (f != null) m_sharedMesh = f.sharedMesh; } return m_sharedMesh; }
            set { m_sharedMesh = value; }
        }

        public override bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            var mesh = sharedMesh;
            if (!enabled || mesh == null) return false;
            var v = mesh.vertices; var t = mesh.triangles; var uv = mesh.uv;
            bool found = false;
            for (int i = 0; i + 2 < t.Length; i += 3)
            {
                Vector3 a = transform.TransformPoint(v[t[i]]), b = transform.TransformPoint(v[t[i + 1]]), c = transform.TransformPoint(v[t[i + 2]]);
                Vector3 e1 = b - a, e2 = c - a, p = Vector3.Cross(ray.direction, e2);
                float det = Vector3.Dot(e1, p);
                // Both faces of each triangle count as hits here, whereas Unity's physics queries
                // skip back faces unless queriesHitBackfaces is set.
                if (Mathf.Abs(det) < 1e-8f) continue;
                Vector3 s = ray.origin - a, q = Vector3.Cross(s, e1);
                float u = Vector3.Dot(s, p) / det, w = Vector3.Dot(ray.direction, q) / det, d = Vector3.Dot(e2, q) / det;
                if (u < 0 || w < 0 || u + w > 1 || d < 0 || d > maxDistance || (found && d >= hitInfo.distance)) continue;
                found = true;
                var coord = uv.Length == v.Length ? uv[t[i]] * (1 - u - w) + uv[t[i + 1]] * u + uv[t[i + 2]] * w : Vector2.zero;
                hitInfo = new RaycastHit { point = ray.origin + ray.direction * d, normal = Vector3.Cross(e1, e2).normalized, distance = d, textureCoord = coord, collider = this };
            }
            return found;
        }
    }
}
