// Stand-in for the in-house framework's kairo.unity.io.Encrypter.
namespace kairo.unity.io
{
	public class Encrypter
	{
	}
}
