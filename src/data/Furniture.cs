namespace data
{
	public class Furniture
	{
	}
}
