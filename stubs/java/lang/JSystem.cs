// Stand-in for the in-house framework's java.lang.JSystem (Java emulation): System.arraycopy and the clock.
using System;

namespace java.lang
{
	public static class JSystem
	{
		/// <summary>Copies n elements like Java's System.arraycopy; a bad range throws and copies nothing.</summary>
		public static void Arraycopy(Array src, int srcPos, Array dest, int destPos, int length)
		{
			if (src == null || dest == null)
			{
				throw new ArgumentNullException(src == null ? "src" : "dest");
			}
			if (srcPos < 0 || destPos < 0 || length < 0 || srcPos > src.Length - length || destPos > dest.Length - length)
			{
				throw new IndexOutOfRangeException("arraycopy: last source index " + ((long)srcPos + length) + " of " + src.Length + ", last destination index " + ((long)destPos + length) + " of " + dest.Length);
			}
			Array.Copy(src, srcPos, dest, destPos, length);
		}

		/// <summary>Milliseconds since 1970-01-01 UTC.</summary>
		public static long CurrentTimeMillis()
		{
			return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
		}
	}
}
