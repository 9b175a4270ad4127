// Stand-in for the in-house framework's kairo.unity.io.Property.
namespace kairo.unity.io
{
	public class Property
	{
	}
}
