// Stand-in for the game engine: creates the game's start class, runs frames, feeds keys and taps typed
// on stdin (or read from a script file) and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using kairo.unity.form;
using kairo.unity.ui;

namespace Host
{
	/// <summary>
	/// The engine stand-in. Commands, one a line (# starts a comment):
	/// up, down, left, right, ok, soft1, soft2 [count]; key N [count]; wait N; tap N; text WORDS; screen; quit.
	/// </summary>
	public static class Program
	{
		private static readonly Dictionary<string, int> KEYS = new Dictionary<string, int>
		{
			{ "left", 16 },
			{ "up", 17 },
			{ "right", 18 },
			{ "down", 19 },
			{ "ok", 20 },
			{ "soft1", 21 },
			{ "soft2", 22 },
		};

		private static readonly Graphics screen_ = new Graphics();
		private static List<surface.GameView.TouchArea> touches_ = new List<surface.GameView.TouchArea>();
		private static long frame_;

		public static int Main(string[] args)
		{
			Console.OutputEncoding = new UTF8Encoding(false);
			TextReader input;
			if (args.Length > 0)
			{
				input = new StreamReader(args[0], Encoding.UTF8);
			}
			else
			{
				input = new StreamReader(Console.OpenStandardInput(), Encoding.UTF8);
			}

			main.Main app = new main.Main();
			app.Start();
			RunFrame(0);

			string line;
			while ((line = input.ReadLine()) != null)
			{
				int hash = line.IndexOf('#');
				if (hash >= 0)
				{
					line = line.Substring(0, hash);
				}
				line = line.Trim();
				if (line.Length == 0)
				{
					continue;
				}
				string[] parts = line.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
				string cmd = parts[0].ToLowerInvariant();
				string rest = parts.Length > 1 ? parts[1].Trim() : "";
				if (cmd == "quit")
				{
					return 0;
				}
				try
				{
					Command(cmd, rest);
				}
				catch (FormatException)
				{
					Console.WriteLine("[bad command: " + line + "]");
				}
			}
			return 0;
		}

		private static void Command(string cmd, string rest)
		{
			if (KEYS.ContainsKey(cmd))
			{
				int count = rest.Length > 0 ? int.Parse(rest) : 1;
				for (int i = 0; i < count; i++)
				{
					Press(1 << KEYS[cmd]);
				}
			}
			else if (cmd == "key")
			{
				string[] a = rest.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
				int bit = int.Parse(a[0]);
				int count = a.Length > 1 ? int.Parse(a[1]) : 1;
				for (int i = 0; i < count; i++)
				{
					Press(1 << bit);
				}
			}
			else if (cmd == "wait")
			{
				int n = rest.Length > 0 ? int.Parse(rest) : 1;
				for (int i = 0; i < n; i++)
				{
					RunFrame(0);
				}
			}
			else if (cmd == "tap")
			{
				int n = int.Parse(rest);
				if (n < 0 || n >= touches_.Count)
				{
					Console.WriteLine("[no touch area " + n + "]");
					return;
				}
				int value = touches_[n].value;
				if (value >= 0 && value < 32)
				{
					Press(1 << value);
				}
				else
				{
					surface.GameView.SetTouchValue(value);
					RunFrame(0);
					RunFrame(0);
				}
			}
			else if (cmd == "text")
			{
				if (!panel.MainPanel.Answer(rest))
				{
					Console.WriteLine("[no text panel]");
				}
				RunFrame(0);
			}
			else if (cmd == "screen")
			{
				PrintScreen();
			}
			else
			{
				Console.WriteLine("[unknown command " + cmd + "]");
			}
		}

		/// <summary>Holds the keys for one frame, then runs one idle frame.</summary>
		private static void Press(int keys)
		{
			RunFrame(keys);
			RunFrame(0);
		}

		/// <summary>One frame: input latch, update of the top form, draw of every form.</summary>
		private static void RunFrame(int keys)
		{
			FormManager fm = FormManager.GetInstance();
			frame_++;
			Canvas.GetInstance().SetKeys(keys);
			try
			{
				fm.UpdateForms();
			}
			catch (Exception e)
			{
				Report("update", e);
			}
			CheckEnd();
			surface.GameView.GetInstance().ClearTouchComponent();
			screen_.Clear();
			try
			{
				fm.DrawForms(screen_);
			}
			catch (Exception e)
			{
				Report("draw", e);
			}
			touches_ = new List<surface.GameView.TouchArea>(surface.GameView.touches_);
			CheckEnd();
		}

		private static void CheckEnd()
		{
			if (FormManager.GetInstance().GetFormCount() == 0)
			{
				Console.WriteLine("[end]");
				Console.Out.Flush();
				Environment.Exit(0);
			}
		}

		private static void Report(string where, Exception e)
		{
			Console.WriteLine("[exception in " + where + ": " + e.GetType().Name + ": " + e.Message + "]");
			string[] stack = (e.StackTrace ?? "").Split('\n');
			for (int i = 0; i < stack.Length && i < 6; i++)
			{
				Console.WriteLine("  " + stack[i].Trim());
			}
		}

		private static void PrintScreen()
		{
			FormManager fm = FormManager.GetInstance();
			StringBuilder sb = new StringBuilder();
			sb.Append("== screen (frame ").Append(frame_).Append(")\n");
			sb.Append("forms:");
			for (int i = 0; i < fm.GetFormCount(); i++)
			{
				sb.Append(i == 0 ? " " : " > ").Append(FormName(fm.GetForm(i)));
			}
			sb.Append('\n');
			Canvas c = Canvas.GetInstance();
			sb.Append("soft: [").Append(c.GetSoftLabelL()).Append("] [").Append(c.GetSoftLabelR()).Append("]\n");
			sb.Append("text:\n");
			foreach (DrawRecord r in screen_.records_)
			{
				if (r.kind_ == DrawRecord.TEXT)
				{
					sb.Append("  ").Append(r.text_).Append("  (").Append(r.x_).Append(',').Append(r.y_).Append(")\n");
				}
			}
			sb.Append("images:").Append(Images()).Append('\n');
			sb.Append("touch:\n");
			for (int i = 0; i < touches_.Count; i++)
			{
				surface.GameView.TouchArea t = touches_[i];
				sb.Append("  ").Append(i).Append(": (").Append(t.x).Append(',').Append(t.y).Append(' ')
					.Append(t.w).Append('x').Append(t.h).Append(") ").Append(ValueName(t.value));
				string opt = t.option != null ? t.option.ToString() : "";
				if (opt.Length > 0)
				{
					sb.Append(" [").Append(opt).Append(']');
				}
				sb.Append('\n');
			}
			Console.Write(sb.ToString());
		}

		/// <summary>
		/// Images and sprite frames in draw order. Frames of one bank drawn in a row are joined
		/// (seb6:1,2,3); the same image drawn n times in a row shows once with *n.
		/// </summary>
		private static string Images()
		{
			StringBuilder sb = new StringBuilder();
			string lastBank = null;
			string lastImage = null;
			int repeat = 0;
			foreach (DrawRecord r in screen_.records_)
			{
				if (r.kind_ == DrawRecord.TEXT)
				{
					continue;
				}
				string image = null;
				if (r.kind_ == DrawRecord.IMAGE)
				{
					image = r.sx_ >= 0 ? r.text_ + "[" + r.sx_ + "," + r.sy_ + "]" : r.text_;
				}
				if (image != null && image == lastImage)
				{
					repeat++;
					continue;
				}
				if (repeat > 1)
				{
					sb.Append('*').Append(repeat);
				}
				repeat = 0;
				lastImage = image;
				if (image != null)
				{
					sb.Append(' ').Append(image);
					repeat = 1;
					lastBank = null;
				}
				else if (r.text_ == lastBank)
				{
					sb.Append(',').Append(r.frame_);
				}
				else
				{
					sb.Append(' ').Append(r.text_).Append(':').Append(r.frame_);
					lastBank = r.text_;
				}
			}
			if (repeat > 1)
			{
				sb.Append('*').Append(repeat);
			}
			return sb.ToString();
		}

		private static string ValueName(int value)
		{
			foreach (KeyValuePair<string, int> k in KEYS)
			{
				if (k.Value == value)
				{
					return k.Key;
				}
			}
			if (value >= 0 && value < 32)
			{
				return "key " + value;
			}
			return "value " + (int)((uint)value >> 16) + ":" + (short)(value & 0xFFFF);
		}

		/// <summary>The form's class, with type_ for the game's sub-windows.</summary>
		private static string FormName(FormBase f)
		{
			if (f == null)
			{
				return "null";
			}
			string name = f.GetType().Name;
			for (Type t = f.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo fi = t.GetField("type_", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
				if (fi != null)
				{
					return name + "(" + fi.GetValue(f) + ")";
				}
			}
			return name;
		}
	}
}
