// Stand-in for the in-house framework's java.lang.JMath (Java emulation).
namespace java.lang
{
	public class JMath
	{
	}
}
