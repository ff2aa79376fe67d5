// Stand-in for Unity's Renderer and Material: what is shown and which texture sits in each material slot.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;
		Material _material;
		// One material per renderer, made on first use.
		public Material material { get { if (_material == null) _material = new Material(); return _material; } }

		// World box of the MeshFilter's mesh, or a unit box at the position when there is none.
		public Bounds bounds
		{
			get
			{
				MeshFilter f = GetComponent<MeshFilter>();
				Vector3[] v = f != null && f.sharedMesh != null ? f.sharedMesh.vertices : null;
				if (v == null || v.Length == 0) return new Bounds(transform.position, Vector3.one);
				for (int i = 0; i < v.Length; i++) v[i] = transform.TransformPoint(v[i]);
				return Mesh.Box(v);
			}
		}
	}

	public class Material : Object
	{
		readonly Dictionary<string, Texture> slots = new Dictionary<string, Texture>();

		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetTexture(string propertyName, Texture texture) { slots[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; slots.TryGetValue(propertyName, out t); return t; }
		// For the host: every slot set so far, in the order first set.
		public IEnumerable<KeyValuePair<string, Texture>> Slots { get { return slots; } }
	}
}
