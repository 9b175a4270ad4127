using System;

namespace data
{
	/// <summary>Copy of the save to the device's external storage; this build keeps no outside copy (GameDefines.ISSaveOut is false).</summary>
	public class MonkeyData
	{
		public static void SaveDataToAndroidExternDir(byte[] data)
		{
		}
	}
}
