// Stand-in for UnityEngine's Collider and BoxCollider (the engine is not available here): a box
// (center, size in local space) scaled by the lossy scale and placed at the world position, rotation
// left out; rays hit its near face.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		[SerializeField]
		bool m_Enabled = true;

		public bool enabled
		{
			get { return m_Enabled; }
			set { m_Enabled = value; }
		}

		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

		/// <summary>
		/// Hits when the object is active in the scene, the collider enabled and the ray enters the
		/// box within maxDistance (a ray starting inside does not hit); distance is to the entry.
		/// </summary>
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			if (destroyed || !m_Enabled || !gameObject.activeInHierarchy)
				return false;
			Bounds b = bounds;
			Vector3 min = b.min, max = b.max;
			double near = double.NegativeInfinity, far = double.PositiveInfinity;
			for (int axis = 0; axis < 3; axis++)
			{
				double o = ray.origin[axis], d = ray.direction[axis];
				if (Math.Abs(d) < 1e-9)
				{
					if (o < min[axis] || o > max[axis])
						return false;
					continue;
				}
				double t1 = (min[axis] - o) / d, t2 = (max[axis] - o) / d;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || near < 0 || near > maxDistance)
				return false;
			hitInfo.distance = (float)near;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Vector3 scale = transform.lossyScale;
				Vector3 s = Vector3.Scale(size, scale);
				return new Bounds(transform.position + Vector3.Scale(center, scale), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}
}
