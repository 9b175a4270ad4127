namespace data
{
	public class Store
	{
	}
}
