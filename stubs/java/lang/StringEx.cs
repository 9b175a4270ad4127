// Stand-in for the in-house framework's java.lang.StringEx (Java emulation): String's instance methods with Java semantics.
using System;
using System.Text;

namespace java.lang
{
	public static class StringEx
	{
		public static int Length(string s)
		{
			return s.Length;
		}

		public static char CharAt(string s, int index)
		{
			if (index < 0 || index >= s.Length)
			{
				throw new IndexOutOfRangeException("String index out of range: " + index);
			}
			return s[index];
		}

		/// <summary>Java's substring(begin): from begin to the end.</summary>
		public static string SubstringJ(this string s, int begin)
		{
			return SubstringJ(s, begin, s.Length);
		}

		/// <summary>Java's substring(begin, end): end is exclusive; a bad range throws.</summary>
		public static string SubstringJ(this string s, int begin, int end)
		{
			if (begin < 0 || end > s.Length || begin > end)
			{
				throw new IndexOutOfRangeException("begin " + begin + ", end " + end + ", length " + s.Length);
			}
			return s.Substring(begin, end - begin);
		}

		/// <summary>The string's bytes in UTF-8.</summary>
		public static byte[] GetBytes(string s)
		{
			return Encoding.UTF8.GetBytes(s);
		}
	}
}
