// Stand-in for the in-house framework's kairo.unity.graphics.MeshManager.
namespace kairo.unity.graphics
{
	public class MeshManager
	{
	}
}
