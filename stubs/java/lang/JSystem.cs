// Stand-in for the in-house framework's java.lang.JSystem (Java emulation).
namespace java.lang
{
	public class JSystem
	{
	}
}
