// Stand-in for the in-house framework's java.io.ByteArrayOutputStream (Java emulation): collects bytes in memory.
using System.IO;

namespace java.io
{
	public class ByteArrayOutputStream : OutputStream
	{
		private readonly MemoryStream buf_ = new MemoryStream();

		public override void Write(int b)
		{
			buf_.WriteByte((byte)b);
		}

		/// <summary>A copy of the bytes written so far.</summary>
		public byte[] ToByteArray()
		{
			return buf_.ToArray();
		}
	}
}
