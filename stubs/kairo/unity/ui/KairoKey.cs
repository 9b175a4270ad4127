// Stand-in for the in-house framework's kairo.unity.ui.KairoKey.
namespace kairo.unity.ui
{
	public class KairoKey
	{
	}
}
