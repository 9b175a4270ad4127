// Stand-in for the in-house framework's kairo.unity.util.EncodeUtil: numbers from byte arrays.
namespace kairo.unity.util
{
	public static class EncodeUtil
	{
		/// <summary>The int in the first 4 bytes: big-endian, or little-endian when littleEndian is set.</summary>
		public static int ByteAryToInt(byte[] b, bool littleEndian)
		{
			return (int)ToNumber(b, 4, littleEndian);
		}

		/// <summary>The long in the first 8 bytes: big-endian, or little-endian when littleEndian is set.</summary>
		public static long ByteAryToLong(byte[] b, bool littleEndian)
		{
			return ToNumber(b, 8, littleEndian);
		}

		private static long ToNumber(byte[] b, int size, bool littleEndian)
		{
			long v = 0;
			for (int i = 0; i < size; i++)
			{
				v = (v << 8) | b[littleEndian ? size - 1 - i : i];
			}
			return v;
		}
	}
}
