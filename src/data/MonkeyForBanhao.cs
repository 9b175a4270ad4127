using System;

namespace data
{
	/// <summary>Start-up flags.</summary>
	public class MonkeyForBanhao
	{
		/// <summary>Set when the record store was created on this launch (the first run).</summary>
		public static bool IsCreateRecordStoreOK;
	}
}
