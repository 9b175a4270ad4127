// Stand-in for the in-house framework's kairo.unity.io.RecordStore.
namespace kairo.unity.io
{
	public class RecordStore
	{
	}
}
