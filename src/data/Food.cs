namespace data
{
	public class Food
	{
	}
}
