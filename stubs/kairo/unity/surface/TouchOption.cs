// Stand-in for the in-house framework's kairo.unity.surface.TouchOption.
namespace kairo.unity.surface
{
	public class TouchOption
	{
	}
}
