// Stand-in for the in-house framework's java.util.Vector (Java emulation): the untyped vector.
namespace java.util
{
	public class Vector : Vector<object>
	{
	}
}
