namespace data
{
	public class Generation
	{
	}
}
