// Stand-in for the in-house framework's kairo.unity.ui.Seb: a placeholder sprite bank.
namespace kairo.unity.ui
{
	/// <summary>
	/// A sprite bank. The art is missing, so every frame is one blank sprite of a fixed size taken
	/// from image 0 of the set. A sprite row is {0, image, src x, src y, w, h, offset x, offset y}.
	/// Drawing a frame records it ("seb6" frame 3) on the Graphics.
	/// </summary>
	public class Seb
	{
		public const int SPRITE_W = 8;
		public const int SPRITE_H = 12;

		private readonly string name_;

		public Seb(string name)
		{
			name_ = name;
		}

		public string GetName()
		{
			return name_;
		}

		/// <summary>The sprites of a frame: one blank sprite.</summary>
		public int[][] GetSprites(int frame)
		{
			return new int[][] { GetSprite(frame, 0) };
		}

		public int[] GetSprite(int frame, int index)
		{
			return new int[] { 0, 0, 0, 0, SPRITE_W, SPRITE_H, 0, 0 };
		}

		/// <summary>Bounding box {x, y, w, h} of the frames.</summary>
		public int[] GetBoundingRect()
		{
			return new int[] { 0, 0, SPRITE_W, SPRITE_H };
		}

		/// <summary>Advances the animation. A placeholder bank has one animation frame (0), so nothing changes.</summary>
		public void Frame()
		{
		}

		/// <summary>Draws the current animation frame.</summary>
		public void Draw(Graphics g, float x, float y, Image[] imgs)
		{
			Draw(g, x, y, imgs, -1);
		}

		public void Draw(Graphics g, float x, float y, Image[] imgs, int flags)
		{
			g.DrawSprite(name_, x, y, SPRITE_W, SPRITE_H, 0);
		}

		public void DrawFrame(Graphics g, float x, float y, Image[] imgs, int frame)
		{
			DrawFrame(g, x, y, imgs, frame, -1);
		}

		public void DrawFrame(Graphics g, float x, float y, Image[] imgs, int frame, int flags)
		{
			g.DrawSprite(name_, x, y, SPRITE_W, SPRITE_H, frame);
		}
	}
}
