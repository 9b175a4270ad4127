namespace data
{
	public class Recipe
	{
	}
}
