// Stand-in for the in-house framework's kairo.unity.util.SoundPlayer.
namespace kairo.unity.util
{
	public class SoundPlayer
	{
	}
}
