// Stand-in for the in-house framework's java.lang.JString (Java emulation): String's static helpers.
using System;
using System.Globalization;
using System.Text;

namespace java.lang
{
	public static class JString
	{
		public static string ValueOf(int v)
		{
			return v.ToString(CultureInfo.InvariantCulture);
		}

		public static string ValueOf(long v)
		{
			return v.ToString(CultureInfo.InvariantCulture);
		}

		/// <summary>new String(bytes): the bytes read as UTF-8.</summary>
		public static string New(byte[] data)
		{
			return Encoding.UTF8.GetString(data);
		}
	}
}
