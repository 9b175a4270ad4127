// Stand-in for the in-house framework's kairo.unity.util.EncodeUtil.
namespace kairo.unity.util
{
	public class EncodeUtil
	{
	}
}
