namespace data
{
	public class FoodSeach
	{
	}
}
