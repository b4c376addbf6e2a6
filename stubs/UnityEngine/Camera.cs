// Stand-in for UnityEngine's Camera (the engine is not available here): the main camera looks along
// +z at the 2048 x 1200 world, so screen points are world points one to one.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		static Camera mainCamera;

		public static Camera main
		{
			get
			{
				if (mainCamera is null)
					mainCamera = new Camera();
				return mainCamera;
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return position;
		}

		/// <summary>A ray from (x, y, -1000) along +z: the game takes hits within 2000 units (TouchController), the top shelf within 100.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(new Vector3(position.x, position.y, -1000f), Vector3.forward);
		}
	}
}
