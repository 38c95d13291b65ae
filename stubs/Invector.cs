// Stand-ins for the Invector controller's AI characters (Invector) and the minimap asset's MapMarker:
// health and the enabled flag only, no AI, movement or map. The player's hits are the host lowering
// currentHealth.
namespace Invector
{
	public class vCharacter : UnityEngine.MonoBehaviour
	{
		// Full at start.
		public float currentHealth = 100;
	}

	public class v_AIController : vCharacter
	{
	}
}

public class MapMarker : UnityEngine.MonoBehaviour
{
}
