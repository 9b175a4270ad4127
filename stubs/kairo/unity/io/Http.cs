// Stand-in for the in-house framework's kairo.unity.io.Http.
namespace kairo.unity.io
{
	public class Http
	{
	}
}
