// Stand-in for the in-house framework's java.lang.JString (Java emulation).
namespace java.lang
{
	public class JString
	{
	}
}
