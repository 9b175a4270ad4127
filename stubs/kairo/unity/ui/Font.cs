// Stand-in for the in-house framework's kairo.unity.ui.Font: sizes and text widths.
namespace kairo.unity.ui
{
	/// <summary>A font size. At size 12 a full-width character is 12 px wide and a half-width one 6 px.</summary>
	public class Font
	{
		public const int DEFAULT_SIZE = 12;

		private int size_ = DEFAULT_SIZE;

		public Font()
		{
		}

		public int GetSize()
		{
			return size_;
		}

		public void SetSize(int size, bool keep)
		{
			size_ = size;
		}

		/// <summary>Line height in pixels.</summary>
		public int GetHeight()
		{
			return size_;
		}

		/// <summary>Full-width characters count 2 units, half-width ones 1 unit (6 px at size 12).</summary>
		public static int Units(char c)
		{
			if (c < 0x2000)
			{
				return 1;
			}
			if (c >= 0xFF61 && c <= 0xFF9F)
			{
				return 1;
			}
			return 2;
		}

		public float StringWidthF(string s)
		{
			if (s == null)
			{
				return 0f;
			}
			int units = 0;
			foreach (char c in s)
			{
				units += Units(c);
			}
			return units * size_ / 2f;
		}

		public int StringWidth(string s)
		{
			return (int)StringWidthF(s);
		}
	}
}
