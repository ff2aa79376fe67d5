// Stand-in for Unity's Mesh and MeshFilter: vertices, triangles and uv held in memory.
namespace UnityEngine
{
	public class Mesh : Object
	{
		Vector3[] _vertices = new Vector3[0];
		public Vector3[] vertices { get { return (Vector3[])_vertices.Clone(); } set { _vertices = value == null ? new Vector3[0] : (Vector3[])value.Clone(); } }
		int[] _triangles = new int[0];
		public int[] triangles { set { _triangles = value == null ? new int[0] : (int[])value.Clone(); } }
		Vector2[] _uv = new Vector2[0];
		public Vector2[] uv { set { _uv = value == null ? new Vector2[0] : (Vector2[])value.Clone(); } }

		// The axis-aligned box around some points.
		internal static Bounds Box(Vector3[] points)
		{
			Vector3 min = points[0], max = points[0];
			foreach (Vector3 v in points)
			{
				min = new Vector3(System.Math.Min(min.x, v.x), System.Math.Min(min.y, v.y), System.Math.Min(min.z, v.z));
				max = new Vector3(System.Math.Max(max.x, v.x), System.Math.Max(max.y, v.y), System.Math.Max(max.z, v.z));
			}
			return new Bounds((min + max) * 0.5f, max - min);
		}

		// Read-only views for the stand-ins (no copies).
		internal Vector3[] V { get { return _vertices; } }
		internal int[] T { get { return _triangles; } }
		internal Vector2[] UV { get { return _uv; } }
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		// Unity gives a per-object copy here; one shared mesh is enough for the callers.
		public Mesh mesh { get { return sharedMesh; } set { sharedMesh = value; } }
	}
}
