// Stand-in for the in-house framework's kairo.unity.ui.Balloon.
namespace kairo.unity.ui
{
	public class Balloon
	{
	}
}
