// Stand-in for the in-house framework's kairo.unity.ui.Seb.
namespace kairo.unity.ui
{
	public class Seb
	{
	}
}
