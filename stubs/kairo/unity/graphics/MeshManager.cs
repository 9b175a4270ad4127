// Stand-in for the in-house framework's kairo.unity.graphics.MeshManager: the depth of the next draws.
namespace kairo.unity.graphics
{
	/// <summary>Keeps the depth (z) of the next draws. Draws are recorded in order, so it only stores it.</summary>
	public class MeshManager
	{
		public int depth_;

		public void SetDepth(int depth, bool flag)
		{
			depth_ = depth;
		}
	}
}
