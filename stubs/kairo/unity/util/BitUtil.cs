// Stand-in for the in-house framework's kairo.unity.util.BitUtil.
namespace kairo.unity.util
{
	public class BitUtil
	{
	}
}
