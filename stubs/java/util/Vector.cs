// Stand-in for the in-house framework's java.util.Vector (Java emulation): the untyped vector.
namespace java.util
{
	/// <summary>The untyped vector; it is a Vector&lt;object&gt;, so either form can be cast to the other.</summary>
	public class Vector : Vector<object>
	{
	}
}
