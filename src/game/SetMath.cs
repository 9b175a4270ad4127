namespace game
{
	public class SetMath
	{
	}
}
