// Stand-in for the in-house framework's java.io.OutputStream (Java emulation): a sink of bytes.
namespace java.io
{
	public abstract class OutputStream
	{
		/// <summary>Writes the low 8 bits of b.</summary>
		public abstract void Write(int b);

		public virtual void Close()
		{
		}
	}
}
