namespace data
{
	public class FurnitureSet
	{
	}
}
