// Stand-in for the in-house framework's kairo.unity.ui.Graphics: records what is drawn instead of rendering it.
using System;
using System.Collections.Generic;
using kairo.unity.graphics;

namespace kairo.unity.ui
{
	/// <summary>
	/// A drawing context. Nothing is rendered: texts, images and sprite frames are recorded with
	/// their screen positions. Colour, font, origin and clip state are kept so layout code works.
	/// </summary>
	public class Graphics
	{
		public const int HCENTER = 2;
		public const int RIGHT = 4;
		public const int FLIP_NONE = 0;
		public const int FLIP_H = 1;
		public const int alNONE = 0;

		/// <summary>What was drawn, in draw order.</summary>
		public readonly List<DrawRecord> records_ = new List<DrawRecord>();

		private int color_ = unchecked((int)0xFF000000);
		private Font font_ = new Font();
		private int originX_;
		private int originY_;
		/// <summary>Clip rectangles in screen coordinates {x, y, w, h}; the last one is in force.</summary>
		private readonly List<float[]> clips_ = new List<float[]>();
		private MeshManager mesh_;

		public Graphics()
		{
		}

		/// <summary>Host: forget the previous frame and reset the state.</summary>
		public void Clear()
		{
			records_.Clear();
			clips_.Clear();
			originX_ = 0;
			originY_ = 0;
		}

		public void Dispose(bool all)
		{
			records_.Clear();
			clips_.Clear();
		}

		public static int GetColorOfRGB(int r, int g, int b)
		{
			return GetColorOfRGB(r, g, b, 255);
		}

		public static int GetColorOfRGB(int r, int g, int b, int a)
		{
			return ((a & 0xFF) << 24) | ((r & 0xFF) << 16) | ((g & 0xFF) << 8) | (b & 0xFF);
		}

		public void SetColor(int argb)
		{
			color_ = argb;
		}

		public void SetColor(int r, int g, int b)
		{
			color_ = GetColorOfRGB(r, g, b);
		}

		/// <summary>The current font (never null); its size may be changed in place.</summary>
		public Font GetFont()
		{
			return font_;
		}

		public Font GetFont(object unused)
		{
			return font_;
		}

		public void SetFont(Font font)
		{
			if (font != null)
			{
				font_ = font;
			}
		}

		public void SetOrigin(int x, int y)
		{
			originX_ = x;
			originY_ = y;
		}

		public int GetOriginX()
		{
			return originX_;
		}

		public int GetOriginY()
		{
			return originY_;
		}

		/// <summary>Nothing is rendered, so the flip is not kept.</summary>
		public void SetFlipMode(int mode)
		{
		}

		/// <summary>Blend mode: (0, a, x) alpha a, 1 additive; nothing is rendered, so it is not kept.</summary>
		public void SetRenderMode(int mode, int alpha, int param)
		{
		}

		public MeshManager GetMeshManager()
		{
			if (mesh_ == null)
			{
				mesh_ = new MeshManager();
			}
			return mesh_;
		}

		/// <summary>Pushes a clip rectangle (relative to the origin), intersected with the one in force.</summary>
		public void ClipRect(float x, float y, float w, float h)
		{
			ClipRect(x, y, w, h, true);
		}

		public void ClipRect(float x, float y, float w, float h, bool intersect)
		{
			float l = x + originX_;
			float t = y + originY_;
			float r = l + w;
			float b = t + h;
			if (intersect && clips_.Count > 0)
			{
				float[] c = clips_[clips_.Count - 1];
				l = Math.Max(l, c[0]);
				t = Math.Max(t, c[1]);
				r = Math.Min(r, c[0] + c[2]);
				b = Math.Min(b, c[1] + c[3]);
			}
			clips_.Add(new float[] { l, t, Math.Max(0f, r - l), Math.Max(0f, b - t) });
		}

		public void PopClip()
		{
			if (clips_.Count > 0)
			{
				clips_.RemoveAt(clips_.Count - 1);
			}
		}

		/// <summary>True when a box in screen coordinates shows at least partly inside the clip in force.</summary>
		private bool Visible(float x, float y, float w, float h)
		{
			if (clips_.Count == 0)
			{
				return true;
			}
			float[] c = clips_[clips_.Count - 1];
			return x < c[0] + c[2] && x + Math.Max(w, 1f) > c[0] && y < c[1] + c[3] && y + Math.Max(h, 1f) > c[1];
		}

		public void FillRect(float x, float y, float w, float h)
		{
		}

		public void DrawRect(float x, float y, float w, float h)
		{
		}

		public void DrawLine(float x1, float y1, float x2, float y2)
		{
		}

		public void DrawLine(float x1, float y1, float x2, float y2, float width)
		{
		}

		public void DrawArc(float x, float y, float w, float h, float start, float angle, float width)
		{
		}

		public void FillArc(float x, float y, float w, float h, float start, float angle)
		{
		}

		// ---- text ----

		public void DrawString(string s, float x, float y)
		{
			DrawString(s, x, y, 0);
		}

		/// <summary>Anchor HCENTER centres the text on x, RIGHT ends it at x; otherwise x is the left edge.</summary>
		public void DrawString(string s, float x, float y, int anchor)
		{
			if (s == null)
			{
				return;
			}
			float w = font_.StringWidthF(s);
			if ((anchor & HCENTER) != 0)
			{
				x -= w / 2f;
			}
			else if ((anchor & RIGHT) != 0)
			{
				x -= w;
			}
			AddText(s, x, y, w);
		}

		public void DrawString(int value, float x, float y, int anchor)
		{
			DrawString(value.ToString(), x, y, anchor);
		}

		/// <summary>Text with an outline of the given colour.</summary>
		public void DrawStringBold(string s, float x, float y, int edgeColor)
		{
			DrawString(s, x, y, 0);
		}

		public void DrawString2(string s, float x, float y)
		{
			DrawString2(s, x, y, 0);
		}

		/// <summary>Text with &lt;co=RRGGBB&gt;…&lt;/co&gt; colour tags and &lt;br&gt; line breaks; the tags are not drawn.</summary>
		public void DrawString2(string s, float x, float y, int anchor)
		{
			if (s == null)
			{
				return;
			}
			string[] lines = StripTags(s).Split('\n');
			for (int i = 0; i < lines.Length; i++)
			{
				DrawString(lines[i], x, y + i * (font_.GetHeight() + 2), anchor);
			}
		}

		/// <summary>Removes &lt;co=..&gt;, &lt;/co&gt;, &lt;po=..&gt; tags; &lt;br&gt; becomes a newline.</summary>
		public static string StripTags(string s)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			int i = 0;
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
							sb.Append('\n');
							i = end + 1;
							continue;
						}
						if (tag == "/co" || tag.StartsWith("co=") || tag.StartsWith("po=") || tag == "/po")
						{
							i = end + 1;
							continue;
						}
					}
				}
				sb.Append(s[i]);
				i++;
			}
			return sb.ToString();
		}

		private void AddText(string s, float x, float y, float w)
		{
			if (s.Length == 0)
			{
				return;
			}
			float sx = x + originX_;
			float sy = y + originY_;
			if (!Visible(sx, sy, w, font_.GetHeight()))
			{
				return;
			}
			DrawRecord r = new DrawRecord();
			r.kind_ = DrawRecord.TEXT;
			r.text_ = s;
			r.x_ = (int)Math.Floor(sx);
			r.y_ = (int)Math.Floor(sy);
			r.color_ = color_;
			records_.Add(r);
		}

		// ---- images ----

		public void DrawImage(Image img, float x, float y)
		{
			if (img == null)
			{
				return;
			}
			AddImage(img.GetName(), x, y, img.GetWidth(), img.GetHeight(), -1, -1, DrawRecord.IMAGE, -1);
		}

		public void DrawImage(Image img, float x, float y, int sx, int sy, int w, int h)
		{
			if (img == null)
			{
				return;
			}
			AddImage(img.GetName(), x, y, w, h, sx, sy, DrawRecord.IMAGE, -1);
		}

		/// <summary>Seb: records a sprite frame of a bank (frame -1: its current animation frame).</summary>
		public void DrawSprite(string bank, float x, float y, int w, int h, int frame)
		{
			AddImage(bank, x, y, w, h, -1, -1, DrawRecord.SPRITE, frame);
		}

		private void AddImage(string name, float x, float y, float w, float h, int sx, int sy, int kind, int frame)
		{
			float px = x + originX_;
			float py = y + originY_;
			if (!Visible(px, py, w, h))
			{
				return;
			}
			DrawRecord r = new DrawRecord();
			r.kind_ = kind;
			r.text_ = name;
			r.x_ = (int)Math.Floor(px);
			r.y_ = (int)Math.Floor(py);
			r.sx_ = sx;
			r.sy_ = sy;
			r.frame_ = frame;
			records_.Add(r);
		}
	}
}
