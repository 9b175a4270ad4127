// Stand-in for the in-house framework's java.io.ByteArrayOutputStream (Java emulation).
namespace java.io
{
	public class ByteArrayOutputStream
	{
	}
}
