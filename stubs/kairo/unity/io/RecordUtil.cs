// Stand-in for the in-house framework's kairo.unity.io.RecordUtil: access to the saves of the game's older edition.
namespace kairo.unity.io
{
	public static class RecordUtil
	{
		/// <summary>The old save of that name; no old saves exist here, so always null.</summary>
		public static byte[] GetOldSave(string name)
		{
			return null;
		}
	}
}
