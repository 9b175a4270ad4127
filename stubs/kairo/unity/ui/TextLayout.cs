// Stand-in for the in-house framework's kairo.unity.ui.TextLayout: wrapped, typewritered text.
using System.Collections.Generic;

namespace kairo.unity.ui
{
	/// <summary>
	/// A text laid out in a box: lines break at &lt;br&gt; and where the next character would pass
	/// the width (Font.StringWidth). Tags &lt;co=RRGGBB&gt;, &lt;/co&gt; and &lt;po=..&gt; are not drawn;
	/// &lt;po=cm&gt; centres the lines (c) and the block in the box height (m). The text appears a
	/// few characters a frame (SetSpeed: characters a frame × 1000; 0 shows it all at once).
	/// </summary>
	public class TextLayout
	{
		private float width_;
		private float height_;
		private int speed_;
		private int lineSpace_;
		private int fontSize_ = Font.DEFAULT_SIZE;
		private int anchor_;
		private string text_ = "";
		private readonly List<string> lines_ = new List<string>();
		private int total_;
		/// <summary>Characters shown × 1000.</summary>
		private long shown_;
		private bool posCentre_;
		private bool posMiddle_;

		public TextLayout()
		{
		}

		public TextLayout(bool a, bool b)
		{
		}

		/// <summary>Empties the text and resets the settings.</summary>
		public void Init()
		{
			width_ = 0f;
			height_ = 0f;
			speed_ = 0;
			lineSpace_ = 0;
			fontSize_ = Font.DEFAULT_SIZE;
			anchor_ = 0;
			SetText("");
		}

		public void SetSize(float w, float h)
		{
			width_ = w;
			height_ = h;
			Layout();
		}

		public void SetSpeed(int speed)
		{
			speed_ = speed;
		}

		/// <summary>The Host prints no colours, so the colour is not kept.</summary>
		public void SetColor(int color)
		{
		}

		public void SetLineSpace(int space)
		{
			lineSpace_ = space;
		}

		public void SetFontSize(int size)
		{
			fontSize_ = size;
			Layout();
		}

		/// <summary>Anchor bits: 2 centres the lines, 4 right-aligns them, 32 centres the block in the height.</summary>
		public void SetAnchor(int anchor)
		{
			anchor_ = anchor;
		}

		/// <summary>Sets the text and starts typing it from the beginning.</summary>
		public void SetText(string text)
		{
			text_ = text ?? "";
			shown_ = 0;
			Layout();
			if (speed_ <= 0)
			{
				Flush();
			}
		}

		public string GetText()
		{
			return text_;
		}

		/// <summary>Types the next characters.</summary>
		public void Frame()
		{
			if (speed_ <= 0)
			{
				Flush();
				return;
			}
			shown_ += speed_;
			if (shown_ > total_ * 1000L)
			{
				shown_ = total_ * 1000L;
			}
		}

		/// <summary>True when every character is shown.</summary>
		public bool IsEnd()
		{
			return shown_ >= total_ * 1000L;
		}

		/// <summary>Shows the whole text at once.</summary>
		public void Flush()
		{
			shown_ = total_ * 1000L;
		}

		/// <summary>Height of the laid-out lines: n lines of the font size with n - 1 line spaces.</summary>
		public int GetHeight()
		{
			if (lines_.Count == 0)
			{
				return 0;
			}
			return lines_.Count * fontSize_ + (lines_.Count - 1) * lineSpace_;
		}

		private void Layout()
		{
			lines_.Clear();
			posCentre_ = false;
			posMiddle_ = false;
			Font f = new Font();
			f.SetSize(fontSize_, false);
			System.Text.StringBuilder line = new System.Text.StringBuilder();
			int i = 0;
			string s = text_;
			while (i < s.Length)
			{
				if (s[i] == '<')
				{
					int end = s.IndexOf('>', i);
					if (end > i)
					{
						string tag = s.Substring(i + 1, end - i - 1);
						if (tag == "br")
						{
							lines_.Add(line.ToString());
							line.Clear();
							i = end + 1;
							continue;
						}
						if (tag.StartsWith("po="))
						{
							posCentre_ = tag.IndexOf('c', 3) >= 0;
							posMiddle_ = tag.IndexOf('m', 3) >= 0;
							i = end + 1;
							continue;
						}
						if (tag == "/co" || tag.StartsWith("co=") || tag == "/po")
						{
							i = end + 1;
							continue;
						}
					}
				}
				if (s[i] == '\n')
				{
					lines_.Add(line.ToString());
					line.Clear();
					i++;
					continue;
				}
				if (width_ > 0f && line.Length > 0 && f.StringWidthF(line.ToString() + s[i]) > width_)
				{
					lines_.Add(line.ToString());
					line.Clear();
				}
				line.Append(s[i]);
				i++;
			}
			if (line.Length > 0)
			{
				lines_.Add(line.ToString());
			}
			total_ = 0;
			foreach (string l in lines_)
			{
				total_ += l.Length;
			}
		}

		public void Draw(Graphics g, float x, float y)
		{
			DrawLines(g, x, y, 0, false);
		}

		/// <summary>Draws the lines from scrollY down, those that fit in the box height.</summary>
		public void Draw(Graphics g, float x, float y, int scrollY)
		{
			DrawLines(g, x, y, scrollY, true);
		}

		private void DrawLines(Graphics g, float x, float y, int scrollY, bool clip)
		{
			Font old = g.GetFont(null);
			int oldSize = old.GetSize();
			old.SetSize(fontSize_, false);
			bool centre = posCentre_ || (anchor_ & Graphics.HCENTER) != 0;
			bool right = !centre && (anchor_ & Graphics.RIGHT) != 0;
			bool middle = posMiddle_ || (anchor_ & 32) != 0;
			float top = y;
			if (middle && height_ > 0f)
			{
				top += (height_ - GetHeight()) / 2f;
			}
			long left = shown_ / 1000L;
			int lh = fontSize_ + lineSpace_;
			for (int i = 0; i < lines_.Count && left > 0; i++)
			{
				string l = lines_[i];
				string part = l.Length <= left ? l : l.Substring(0, (int)left);
				left -= l.Length;
				int ly = i * lh - scrollY;
				if (clip && (ly < 0 || (height_ > 0f && ly + fontSize_ > height_)))
				{
					continue;
				}
				if (centre)
				{
					g.DrawString(part, x + width_ / 2f - old.StringWidthF(l) / 2f, top + ly);
				}
				else if (right)
				{
					g.DrawString(part, x + width_ - old.StringWidthF(l), top + ly);
				}
				else
				{
					g.DrawString(part, x, top + ly);
				}
			}
			old.SetSize(oldSize, false);
		}

		/// <summary>Lays out and draws a whole text at once in the box (x, y, w, h).</summary>
		public static void Draw(Graphics g, string text, float x, float y, float w, float h, int color, int lineSpace, int flags)
		{
			TextLayout t = new TextLayout();
			t.SetSize(w, h);
			t.SetLineSpace(lineSpace);
			t.SetAnchor(flags);
			t.SetText(text);
			t.Draw(g, x, y);
		}
	}
}
