// Stand-in for the in-house framework's kairo.unity.m3d4.util3d.Vector3D.
namespace kairo.unity.m3d4.util3d
{
	public class Vector3D
	{
	}
}
