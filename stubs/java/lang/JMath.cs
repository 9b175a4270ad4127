// Stand-in for the in-house framework's java.lang.JMath (Java emulation): Math's helpers.
namespace java.lang
{
	public static class JMath
	{
		/// <summary>Java's Math.abs: int.MinValue stays int.MinValue.</summary>
		public static int Abs(int v)
		{
			return v < 0 ? -v : v;
		}

		public static long Abs(long v)
		{
			return v < 0 ? -v : v;
		}
	}
}
