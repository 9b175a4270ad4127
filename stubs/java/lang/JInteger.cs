// Stand-in for the in-house framework's java.lang.JInteger (Java emulation): a boxed int with value equality.
using System;
using System.Globalization;

namespace java.lang
{
	/// <summary>A boxed int; two JIntegers with the same value are equal.</summary>
	public class JInteger
	{
		private readonly int value_;

		public JInteger(int value)
		{
			value_ = value;
		}

		public int IntValue()
		{
			return value_;
		}

		/// <summary>Parses a decimal int as Java does: an optional sign and digits only; anything else throws.</summary>
		public static int ParseInt(string s)
		{
			if (s == null)
			{
				throw new FormatException("null");
			}
			return int.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
		}

		public override bool Equals(object obj)
		{
			JInteger other = obj as JInteger;
			return other != null && other.value_ == value_;
		}

		public override int GetHashCode()
		{
			return value_;
		}

		public override string ToString()
		{
			return value_.ToString(CultureInfo.InvariantCulture);
		}
	}
}
