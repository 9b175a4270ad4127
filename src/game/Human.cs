namespace game
{
	public class Human
	{
	}
}
