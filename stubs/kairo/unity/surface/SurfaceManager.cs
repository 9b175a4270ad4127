// Stand-in for the in-house framework's kairo.unity.surface.SurfaceManager.
namespace kairo.unity.surface
{
	public class SurfaceManager
	{
	}
}
