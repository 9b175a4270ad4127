// Stand-in for the in-house framework's kairo.unity.io.StreamUtil: big-endian reads and writes on the Java streams.
using System.IO;
using System.Text;
using java.io;

namespace kairo.unity.io
{
	/// <summary>Big-endian numbers and strings on streams; reading past the end throws EndOfStreamException.</summary>
	public static class StreamUtil
	{
		internal static int ReadByte(InputStream input)
		{
			int b = input.Read();
			if (b < 0)
			{
				throw new EndOfStreamException();
			}
			return b;
		}

		public static short ReadShort(InputStream input)
		{
			int hi = ReadByte(input);
			int lo = ReadByte(input);
			return (short)((hi << 8) | lo);
		}

		public static int ReadInt(InputStream input)
		{
			int v = 0;
			for (int i = 0; i < 4; i++)
			{
				v = (v << 8) | ReadByte(input);
			}
			return v;
		}

		public static long ReadLong(InputStream input)
		{
			long v = 0;
			for (int i = 0; i < 8; i++)
			{
				v = (v << 8) | (long)ReadByte(input);
			}
			return v;
		}

		public static bool ReadBoolean(InputStream input)
		{
			return ReadByte(input) != 0;
		}

		/// <summary>A string written by WriteString: an int byte count (-1 for null), then UTF-8 bytes.</summary>
		public static string ReadString(InputStream input)
		{
			int len = ReadInt(input);
			if (len < 0)
			{
				return null;
			}
			return Encoding.UTF8.GetString(ReadBytes(input, len));
		}

		/// <summary>Exactly len bytes.</summary>
		internal static byte[] ReadBytes(InputStream input, int len)
		{
			byte[] b = new byte[len];
			for (int i = 0; i < len; i++)
			{
				b[i] = (byte)ReadByte(input);
			}
			return b;
		}

		public static void WriteInt(OutputStream output, int v)
		{
			for (int shift = 24; shift >= 0; shift -= 8)
			{
				output.Write(v >> shift);
			}
		}

		public static void WriteLong(OutputStream output, long v)
		{
			for (int shift = 56; shift >= 0; shift -= 8)
			{
				output.Write((int)(v >> shift));
			}
		}

		public static void WriteBoolean(OutputStream output, bool v)
		{
			output.Write(v ? 1 : 0);
		}

		public static void WriteString(OutputStream output, string s)
		{
			if (s == null)
			{
				WriteInt(output, -1);
				return;
			}
			byte[] b = Encoding.UTF8.GetBytes(s);
			WriteInt(output, b.Length);
			WriteBytes(output, b);
		}

		internal static void WriteBytes(OutputStream output, byte[] b)
		{
			for (int i = 0; i < b.Length; i++)
			{
				output.Write(b[i]);
			}
		}
	}
}
