// Stand-in for the in-house framework's kairo.unity.io.AssetReader: the security code for packed assets. The code is ignored; no asset is decoded.
namespace kairo.unity.io
{
	public static class AssetReader
	{
		/// <summary>Ignores the code.</summary>
		public static void SetSecurity(long[] code, bool enabled)
		{
		}
	}
}
