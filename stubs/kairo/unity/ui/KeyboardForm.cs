// Stand-in for the in-house framework's kairo.unity.ui.KeyboardForm.
namespace kairo.unity.ui
{
	public class KeyboardForm
	{
	}
}
