// Stand-in for the in-house framework's kairo.unity.io.StreamUtil.
namespace kairo.unity.io
{
	public class StreamUtil
	{
	}
}
