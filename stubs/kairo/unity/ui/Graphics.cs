// Stand-in for the in-house framework's kairo.unity.ui.Graphics.
namespace kairo.unity.ui
{
	public class Graphics
	{
	}
}
