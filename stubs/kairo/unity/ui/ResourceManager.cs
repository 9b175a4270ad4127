// Stand-in for the in-house framework's kairo.unity.ui.ResourceManager.
namespace kairo.unity.ui
{
	public class ResourceManager
	{
	}
}
