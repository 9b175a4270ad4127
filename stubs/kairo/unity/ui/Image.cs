// Stand-in for the in-house framework's kairo.unity.ui.Image: a blank image with a name and a size.
namespace kairo.unity.ui
{
	/// <summary>A blank image. The art files are missing, so resource images are named placeholders.</summary>
	public class Image
	{
		public enum Format
		{
			FORMAT_RGB565,
		}

		public enum Filter
		{
			FILTER_NONE,
		}

		/// <summary>Size of a placeholder resource image.</summary>
		public const int PLACEHOLDER_SIZE = 256;

		private readonly string name_;
		private readonly int width_;
		private readonly int height_;
		private Graphics graphics_;

		public Image(string name, int width, int height)
		{
			name_ = name;
			width_ = width;
			height_ = height;
		}

		public static Image CreateImage(int width, int height, Format format, Filter filter)
		{
			return new Image("image", width, height);
		}

		/// <summary>A Graphics that draws into this image (recorded, never shown).</summary>
		public Graphics GetGraphics()
		{
			if (graphics_ == null)
			{
				graphics_ = new Graphics();
			}
			return graphics_;
		}

		public void Dispose()
		{
			graphics_ = null;
		}

		public string GetName()
		{
			return name_;
		}

		public int GetWidth()
		{
			return width_;
		}

		public int GetHeight()
		{
			return height_;
		}
	}
}
