// Stand-in for the in-house framework's kairo.unity.util.SoundPlayer: plays sounds (silent; each play prints one line such as [se 5]).
using kairo.unity.ui;

namespace kairo.unity.util
{
	public class SoundPlayer
	{
		private static SoundPlayer instance_;

		private SoundPlayer()
		{
		}

		public static SoundPlayer GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new SoundPlayer();
			}
			return instance_;
		}

		/// <summary>Starts the sound; the silent sound prints "[bgm N]" or "[se N]".</summary>
		public void Play(Sound sound)
		{
			sound.Play();
		}
	}
}
