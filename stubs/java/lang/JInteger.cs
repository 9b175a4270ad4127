// Stand-in for the in-house framework's java.lang.JInteger (Java emulation).
namespace java.lang
{
	public class JInteger
	{
	}
}
