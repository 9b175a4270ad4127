// Stand-in for the in-house framework's kairo.unity.ui.IApplication: the application base class.
namespace kairo.unity.ui
{
	/// <summary>Base of the game's start class. The screen is 240 × 240 pixels, portrait.</summary>
	public class IApplication
	{
		public const int WIDTH = 240;
		public const int HEIGHT = 240;

		private static IApplication current_;

		public IApplication()
		{
			current_ = this;
		}

		public static IApplication GetCurrentApp()
		{
			return current_;
		}

		/// <summary>A manifest property: none are set here, so every key gives null.</summary>
		public static string GetProperty(string key)
		{
			return null;
		}

		public int GetWidth()
		{
			return WIDTH;
		}

		public int GetHeight()
		{
			return HEIGHT;
		}

		/// <summary>0: portrait.</summary>
		public int GetOrientation()
		{
			return 0;
		}
	}
}
