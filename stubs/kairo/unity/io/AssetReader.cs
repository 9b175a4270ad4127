// Stand-in for the in-house framework's kairo.unity.io.AssetReader.
namespace kairo.unity.io
{
	public class AssetReader
	{
	}
}
