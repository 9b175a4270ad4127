// Stand-in for the platform's text-entry panel (panel.MainPanel): the Host answers it with its text command.
namespace panel
{
	public class MainPanel
	{
	}
}
