// Stand-in for the in-house framework's kairo.unity.m3d4.util3d.Vector3D: a 3-D point.
namespace kairo.unity.m3d4.util3d
{
	/// <summary>A 3-D point in fixed-point units (the game uses x and y).</summary>
	public class Vector3D
	{
		public int x_;
		public int y_;
	}
}
