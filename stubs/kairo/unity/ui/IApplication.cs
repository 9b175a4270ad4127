// Stand-in for the in-house framework's kairo.unity.ui.IApplication.
namespace kairo.unity.ui
{
	public class IApplication
	{
	}
}
