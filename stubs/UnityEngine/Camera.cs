// Stand-in for Unity's Camera: a perspective projection both ways between the world and screen pixels.
namespace UnityEngine
{
	public class Camera : Component
	{
		public float fieldOfView = 60;   // vertical, degrees
		public float nearClipPlane = 0.3f;
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		// The first camera tagged MainCamera, or null.
		public static Camera main
		{
			get
			{
				foreach (GameObject g in PlayerLoop.Objects)
				{
					Camera c = g ? g.GetComponent<Camera>() : null;
					if (c && g.tag == "MainCamera") return c;
				}
				return null;
			}
		}

		// Half the view's height at depth 1.
		float TanHalf { get { return (float)System.Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad); } }

		// (pixel x, pixel y from the bottom, depth along the camera's forward).
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float t = TanHalf;
			float x = p.x / (p.z * t * aspect), y = p.y / (p.z * t);
			return new Vector3((x + 1) * 0.5f * pixelWidth, (y + 1) * 0.5f * pixelHeight, p.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float t = TanHalf, z = position.z;
			Vector3 p = new Vector3((position.x / pixelWidth * 2 - 1) * z * t * aspect, (position.y / pixelHeight * 2 - 1) * z * t, z);
			return transform.position + transform.rotation * p;
		}

		// As in Unity, the ray starts on the near plane and points away from the camera through the pixel.
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 o = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(o, (o - transform.position).normalized);
		}
	}
}
