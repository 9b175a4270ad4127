// Stand-in for the in-house framework's java.io.InputStream (Java emulation): a source of bytes.
namespace java.io
{
	public abstract class InputStream
	{
		/// <summary>The next byte (0-255), or -1 at the end.</summary>
		public abstract int Read();

		public virtual void Close()
		{
		}
	}
}
