// Stand-in for the in-house framework's kairo.unity.ui.ResourceManager: a resource set of blank placeholders.
namespace kairo.unity.ui
{
	/// <summary>
	/// A resource set. The art and sound files are missing: every index holds a blank placeholder
	/// image ("img41"), sprite bank ("seb6") and silent sound.
	/// </summary>
	public class ResourceManager
	{
		/// <summary>Number of placeholders of each kind.</summary>
		public const int SIZE = 256;

		public Image[] img;
		public Seb[] seb;
		public Sound[] sound;

		public ResourceManager() : this(new int[0])
		{
		}

		/// <summary>A set whose sounds with the given ids loop (music).</summary>
		public ResourceManager(int[] loopSounds)
		{
			img = new Image[SIZE];
			seb = new Seb[SIZE];
			sound = new Sound[SIZE];
			for (int i = 0; i < SIZE; i++)
			{
				img[i] = new Image("img" + i, Image.PLACEHOLDER_SIZE, Image.PLACEHOLDER_SIZE);
				seb[i] = new Seb("seb" + i);
				sound[i] = new Sound(i, System.Array.IndexOf(loopSounds, i) >= 0);
			}
		}
	}
}
