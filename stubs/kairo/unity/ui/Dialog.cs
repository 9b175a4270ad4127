// Stand-in for the in-house framework's kairo.unity.ui.Dialog: a system message box, printed by the stand-in.
using System;

namespace kairo.unity.ui
{
	/// <summary>A system message box: Show prints its title and text on one line.</summary>
	public class Dialog
	{
		private readonly int type_;
		private readonly string title_;
		private string text_ = "";

		public Dialog(int type, string title)
		{
			type_ = type;
			title_ = title;
		}

		public void SetText(string text)
		{
			text_ = text ?? "";
		}

		public void Show()
		{
			Console.WriteLine("[dialog " + type_ + " " + title_ + ": " + text_ + "]");
		}
	}
}
