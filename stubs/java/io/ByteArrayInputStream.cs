// Stand-in for the in-house framework's java.io.ByteArrayInputStream (Java emulation): reads a byte array.
using System;

namespace java.io
{
	public class ByteArrayInputStream : InputStream
	{
		private readonly byte[] buf_;
		private int pos_;

		public ByteArrayInputStream(byte[] buf)
		{
			if (buf == null)
			{
				throw new ArgumentNullException("buf");
			}
			buf_ = buf;
		}

		public override int Read()
		{
			return pos_ < buf_.Length ? buf_[pos_++] : -1;
		}
	}
}
