// Stand-in for the in-house framework's java.io.InputStream (Java emulation).
namespace java.io
{
	public class InputStream
	{
	}
}
