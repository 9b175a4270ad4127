namespace game
{
	public class HumanManager
	{
	}
}
