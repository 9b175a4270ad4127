// Stand-in for the in-house framework's kairo.unity.ui.Image.
namespace kairo.unity.ui
{
	public class Image
	{
	}
}
