// Stand-in for the in-house framework's kairo.unity.ui.KairoKey: the key bit masks.
namespace kairo.unity.ui
{
	/// <summary>Key bit masks as read by Canvas.CheckKey*.</summary>
	public class KairoKey
	{
		/// <summary>Number keys: KEY_n is bit n + 3 (KEY_3 = 64, as the debug tests use it).</summary>
		public const int KEY_0 = 1 << 3;
		public const int KEY_3 = 1 << 6;
		public const int KEY_ASTERISK = 1 << 13;
		public const int KEY_LEFT = 1 << 16;
		public const int KEY_UP = 1 << 17;
		public const int KEY_RIGHT = 1 << 18;
		public const int KEY_DOWN = 1 << 19;
		public const int KEY_DECIDE = 1 << 20;
	}
}
