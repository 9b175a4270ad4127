// Stand-in for the in-house framework's kairo.unity.util.JTool.
namespace kairo.unity.util
{
	public class JTool
	{
	}
}
