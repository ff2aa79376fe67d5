// Stand-in for Unity's Transform: local position/rotation/scale and the parent chain.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Holds local position, rotation and scale and computes world values recursively through
	/// parentT. The parent setter detaches, links into the new parent's children, then re-expresses
	/// the saved world pose, and inverse transforms give 0 on any zero scale axis.
	/// </summary>
	public class Transform : Component
	{
		Vector3 lp = Vector3.zero, ls = Vector3.one;
		Quaternion lr = Quaternion.identity;
		Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();

		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 localScale { get { return ls; } set { ls = value; } }

		public Vector3 position
		{
			get { return parentT == null ? lp : parentT.TransformPoint(lp); }
			set { lp = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentT == null ? lr : parentT.rotation * lr; }
			set { lr = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 lossyScale { get { return parentT == null ? ls : Vector3.Scale(parentT.lossyScale, ls); } }

		// Setting the parent keeps the world position, rotation and (roughly) scale, as Unity does.
		public Transform parent
		{
			get { return parentT; }
			set
			{
				if (value == parentT) return;
				Vector3 wp = position, wls = lossyScale;
				Quaternion wr = rotation;
				Detach();
				parentT = value;
				if (value != null) value.children.Add(this);
				position = wp;
				rotation = wr;
				if (value != null)
				{
					Vector3 ps = value.lossyScale;
					if (ps.x != 0 && ps.y != 0 && ps.z != 0) ls = new Vector3(wls.x / ps.x, wls.y / ps.y, wls.z / ps.z);
				}
				else ls = wls;
			}
		}
		internal void Detach()
		{
			if (parentT != null) parentT.children.Remove(this);
			parentT = null;
		}

		public Vector3 TransformPoint(Vector3 p)
		{
			Vector3 local = lp + lr * Vector3.Scale(ls, p);
			return parentT == null ? local : parentT.TransformPoint(local);
		}
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			if (parentT != null) p = parentT.InverseTransformPoint(p);
			p = Quaternion.Inverse(lr) * (p - lp);
			return new Vector3(Div(p.x, ls.x), Div(p.y, ls.y), Div(p.z, ls.z));
		}
		static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 worldPosition)
		{
			Vector3 dir = worldPosition - position;
			if (dir.sqrMagnitude > 0) rotation = Quaternion.LookRotation(dir, Vector3.up);
		}
	}
}
