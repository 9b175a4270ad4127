// Stand-in for the in-house framework's java.lang.StringEx (Java emulation).
namespace java.lang
{
	public class StringEx
	{
	}
}
