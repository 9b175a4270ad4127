// Stand-in for the in-house framework's kairo.unity.util.Language.
namespace kairo.unity.util
{
	public class Language
	{
	}
}
