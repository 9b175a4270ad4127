// Stand-in part of the in-house framework's kairo.unity.ui drawing: one thing a recording Graphics drew.
namespace kairo.unity.ui
{
	/// <summary>A drawn text, image or sprite frame, in screen coordinates (origin applied).</summary>
	public class DrawRecord
	{
		public const int TEXT = 0;
		public const int IMAGE = 1;
		public const int SPRITE = 2;

		public int kind_;
		/// <summary>The text, or the image / sprite bank name (e.g. "img41", "seb6").</summary>
		public string text_;
		public int x_;
		public int y_;
		/// <summary>Sprite frame, or -1 for the current animation frame.</summary>
		public int frame_;
		/// <summary>Source x and y of an image region, or -1 for a whole image.</summary>
		public int sx_ = -1;
		public int sy_ = -1;
		public int color_;
	}
}
