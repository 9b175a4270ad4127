// Stand-in for the in-house framework's kairo.unity.io.Storage.
namespace kairo.unity.io
{
	public class Storage
	{
	}
}
