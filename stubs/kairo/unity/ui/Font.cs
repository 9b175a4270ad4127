// Stand-in for the in-house framework's kairo.unity.ui.Font.
namespace kairo.unity.ui
{
	public class Font
	{
	}
}
