// Stand-in for the platform's text-entry panel (panel.MainPanel): the Host answers it with its text command.
using System;
using kairo.unity.ui;

namespace panel
{
	/// <summary>A text-entry panel. Show opens it; the Host's "text WORDS" command calls Answer, which closes it and hands the text to the callback.</summary>
	public class MainPanel
	{
		public delegate void OnFinishMethod(string text);

		private static MainPanel open_;

		private readonly string title_;
		private readonly string text_;
		private readonly int maxLength_;
		private OnFinishMethod onFinish_;

		public MainPanel(string title, string text, int maxLength)
		{
			title_ = title;
			text_ = text;
			maxLength_ = maxLength;
		}

		/// <summary>Opens the panel; it prints one line with its title and current text.</summary>
		public void Show(Canvas canvas, OnFinishMethod onFinish)
		{
			onFinish_ = onFinish;
			open_ = this;
			Console.WriteLine("[text panel " + title_ + ": " + text_ + "]");
		}

		/// <summary>Answers the open panel: the text, cut to the panel's maximum length, goes to its callback. False when no panel is open.</summary>
		public static bool Answer(string text)
		{
			MainPanel panel = open_;
			if (panel == null)
			{
				return false;
			}
			open_ = null;
			text = text ?? string.Empty;
			if (panel.maxLength_ > 0 && text.Length > panel.maxLength_)
			{
				text = text.Substring(0, panel.maxLength_);
			}
			if (panel.onFinish_ != null)
			{
				panel.onFinish_(text);
			}
			return true;
		}
	}
}
