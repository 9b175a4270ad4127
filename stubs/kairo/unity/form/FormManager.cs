// Stand-in for the in-house framework's kairo.unity.form.FormManager.
namespace kairo.unity.form
{
	public class FormManager
	{
	}
}
