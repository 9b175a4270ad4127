// Stand-in for the in-house framework's kairo.unity.ui.Dialog.
namespace kairo.unity.ui
{
	public class Dialog
	{
	}
}
