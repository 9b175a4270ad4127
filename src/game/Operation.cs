namespace game
{
	public class Operation
	{
	}
}
