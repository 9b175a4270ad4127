// Stand-in for the in-house framework's kairo.unity.io.AssetReader: the security code for packed assets. The code is kept and never used; no asset is decoded.
namespace kairo.unity.io
{
	public static class AssetReader
	{
		private static long[] securityCode_;
		private static bool enabled_;

		/// <summary>Stores a copy of the code (null allowed) and ignores it.</summary>
		public static void SetSecurity(long[] code, bool enabled)
		{
			securityCode_ = code == null ? null : (long[])code.Clone();
			enabled_ = enabled;
		}
	}
}
