namespace data
{
	public class Layout
	{
	}
}
