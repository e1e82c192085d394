// Stands in for UnityEngine.Camera: nothing is rendered; Camera.main is the camera of the first
// active object tagged "MainCamera", as in Unity. The screen is the canvas: a world point is its
// own screen point.
using System.Linq;

namespace UnityEngine
{
	public partial class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}

		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
	}
}
