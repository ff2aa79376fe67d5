// Stand-in for Unity's Physics raycasts and colliders: rays against the world-space triangles of MeshColliders.
namespace UnityEngine
{
	public struct RaycastHit
	{
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
		public Vector2 textureCoord { get; internal set; }   // uv at the hit, from the barycentric coordinates
	}

	public class Collider : Component { }

	public class MeshCollider : Collider
	{
		Mesh _mesh; bool meshSet;
		// Taken from the object's MeshFilter the first time it is needed, unless set.
		public Mesh sharedMesh
		{
			get { if (!meshSet) { MeshFilter f = GetComponent<MeshFilter>(); _mesh = f != null ? f.sharedMesh : null; meshSet = true; } return _mesh; }
			set { _mesh = value; meshSet = true; }
		}

		// Nearest hit of this collider within maxDistance. Both faces count (Moller-Trumbore on every triangle).
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Mesh m = sharedMesh;
			if (m == null) return false;
			Vector3[] w = new Vector3[m.V.Length];
			for (int i = 0; i < w.Length; i++) w[i] = transform.TransformPoint(m.V[i]);
			int[] t = m.T; Vector2[] uv = m.UV;
			Vector3 o = ray.origin, d = ray.direction;
			bool found = false; float best = maxDistance;
			for (int i = 0; i + 2 < t.Length; i += 3)
			{
				Vector3 a = w[t[i]], e1 = w[t[i + 1]] - a, e2 = w[t[i + 2]] - a;
				Vector3 p = Vector3.Cross(d, e2);
				float det = Vector3.Dot(e1, p);
				if (System.Math.Abs(det) < 1e-12f) continue;
				Vector3 s = o - a;
				float u = Vector3.Dot(s, p) / det;
				if (u < 0 || u > 1) continue;
				Vector3 q = Vector3.Cross(s, e1);
				float v = Vector3.Dot(d, q) / det;
				if (v < 0 || u + v > 1) continue;
				float dist = Vector3.Dot(e2, q) / det;
				if (dist < 0 || dist > best) continue;
				found = true; best = dist;
				hitInfo.distance = dist; hitInfo.collider = this;
				hitInfo.textureCoord = uv.Length == w.Length ? uv[t[i]] * (1 - u - v) + uv[t[i + 1]] * u + uv[t[i + 2]] * v : Vector2.zero;
			}
			return found;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }

		// Nearest hit over every MeshCollider of the live objects.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (GameObject g in PlayerLoop.Objects)
			{
				MeshCollider c = g ? g.GetComponent<MeshCollider>() : null;
				RaycastHit h;
				if (c && c.Raycast(ray, out h, distance) && (!found || h.distance < hitInfo.distance)) { hitInfo = h; found = true; }
			}
			return found;
		}
	}
}
