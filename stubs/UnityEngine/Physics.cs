// Stand-in for UnityEngine's Physics, Ray and RaycastHit (the engine is not available here): a
// raycast tests the box colliders of the active scene.
namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public float distance;
	}

	public static class Physics
	{
		/// <summary>Whether any enabled collider of the active scene lies on the ray within maxDistance.</summary>
		public static bool Raycast(Ray ray, float maxDistance)
		{
			foreach (Component c in Engine.components.ToArray())
			{
				RaycastHit hit;
				Collider collider = c as Collider;
				if (!(collider is null) && collider.Raycast(ray, out hit, maxDistance))
					return true;
			}
			return false;
		}
	}
}
