// Stand-in for the in-house framework's java.io.ByteArrayInputStream (Java emulation).
namespace java.io
{
	public class ByteArrayInputStream
	{
	}
}
