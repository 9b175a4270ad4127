// Stand-in for the in-house framework's kairo.unity.util.Log.
namespace kairo.unity.util
{
	public class Log
	{
	}
}
