// Stand-in for the in-house framework's java.io.OutputStream (Java emulation).
namespace java.io
{
	public class OutputStream
	{
	}
}
