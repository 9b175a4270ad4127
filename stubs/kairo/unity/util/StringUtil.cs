// Stand-in for the in-house framework's kairo.unity.util.StringUtil.
namespace kairo.unity.util
{
	public class StringUtil
	{
	}
}
