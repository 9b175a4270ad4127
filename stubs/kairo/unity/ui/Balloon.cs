// Stand-in for the in-house framework's kairo.unity.ui.Balloon: a speech balloon with a text.
namespace kairo.unity.ui
{
	/// <summary>A speech balloon: a rounded bubble with the text, centred at x above y.</summary>
	public class Balloon
	{
		private readonly string text_;

		/// <summary>Colour of the text (ARGB).</summary>
		public int TextColor;

		public Balloon(string text, int textColor)
		{
			text_ = text ?? "";
			TextColor = textColor;
		}

		public void Draw(Graphics g, int x, int y)
		{
			Font f = g.GetFont(null);
			g.SetColor(TextColor);
			g.DrawString(text_, x, y - f.GetHeight() - 4, Graphics.HCENTER);
		}
	}
}
