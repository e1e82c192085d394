// Stands in for UnityEngine.Camera: nothing is rendered; Camera.main is the first active, enabled
// camera tagged "MainCamera", as in Unity, or null when the scene has none.
using System.Linq;
using EngineStandIn;

namespace UnityEngine
{
	public partial class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				return Player.Live.Where(g => !g.isAsset && g.activeInHierarchy && g.tag == "MainCamera")
					.Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
			}
		}
	}
}
