// Stand-in for the in-house framework's java.util.Vector<T> (Java emulation): the typed vector.
namespace java.util
{
	public class Vector<T>
	{
	}
}
