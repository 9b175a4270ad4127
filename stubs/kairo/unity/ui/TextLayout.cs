// Stand-in for the in-house framework's kairo.unity.ui.TextLayout.
namespace kairo.unity.ui
{
	public class TextLayout
	{
	}
}
