// Stand-in for the in-house framework's kairo.unity.ui.Canvas.
namespace kairo.unity.ui
{
	public class Canvas
	{
	}
}
