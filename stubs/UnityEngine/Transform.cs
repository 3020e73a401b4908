// Stand-in for the engine's Transform (world position that children follow, scale, rotation, parent),
// RectTransform (plain offsets and size) and a plain perspective Camera that looks down -z.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		private Vector3 local;
		private Transform parentTransform;
		private readonly List<Transform> children = new List<Transform>();

		public Vector3 localScale { get; set; } = Vector3.one;
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Vector3 position
		{
			get { return parentTransform == null ? local : parentTransform.position + local; }
			set { local = parentTransform == null ? value : value - parentTransform.position; }
		}

		/// <summary>As in Unity, changing the parent keeps the world position.</summary>
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
				position = world;
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public void Rotate(Vector3 eulers)
		{
			Rotate(eulers.x, eulers.y, eulers.z);
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta { get; set; }
		public Vector2 offsetMin { get; set; }
		public Vector2 offsetMax { get; set; }

		public Rect rect
		{
			get { return new Rect(0f, 0f, sizeDelta.x, sizeDelta.y); }
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		public static Camera main
		{
			get { return FindObjectOfType<Camera>(); }
		}

		private float HalfHeight(float distance)
		{
			return distance * Mathf.Tan(fieldOfView * Mathf.PI / 360f);
		}

		/// <summary>The point at p.z in front of the camera under screen pixel (p.x, p.y).</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = HalfHeight(p.z), w = h * Screen.width / Screen.height;
			return transform.position + new Vector3((p.x / Screen.width * 2f - 1f) * w, (p.y / Screen.height * 2f - 1f) * h, -p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 d = world - transform.position;
			float h = HalfHeight(-d.z), w = h * Screen.width / Screen.height;
			return new Vector3((d.x / w + 1f) / 2f * Screen.width, (d.y / h + 1f) / 2f * Screen.height, -d.z);
		}
	}
}
