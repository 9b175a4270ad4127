// Stand-in for the in-house framework's kairo.unity.surface.SurfaceManager: touch surface setup.
namespace kairo.unity.surface
{
	/// <summary>Sets up the touch surface. The Host feeds touches itself, so there is nothing to prepare.</summary>
	public class SurfaceManager
	{
		public static void Setup()
		{
		}
	}
}
