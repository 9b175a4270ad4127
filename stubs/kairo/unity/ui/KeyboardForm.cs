// Stand-in for the in-house framework's KeyboardForm (the on-screen keyboard form), placed in kairo.unity.ui.
namespace kairo.unity.ui
{
	/// <summary>The on-screen keyboard: the entered text and the id of the request.</summary>
	public class KeyboardForm : kairo.unity.form.FormBase
	{
		public string resultText_;
		public int inputID_;
	}
}
