// Stand-in for the in-house framework's kairo.unity.io.RecordUtil.
namespace kairo.unity.io
{
	public class RecordUtil
	{
	}
}
