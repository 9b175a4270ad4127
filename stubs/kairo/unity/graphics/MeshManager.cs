// Stand-in for the in-house framework's kairo.unity.graphics.MeshManager: the depth of the next draws.
namespace kairo.unity.graphics
{
	/// <summary>The depth (z) of the next draws. Draws are recorded in order, so there is nothing to do.</summary>
	public class MeshManager
	{
		public void SetDepth(int depth, bool flag)
		{
		}
	}
}
