namespace data
{
	public class Menu
	{
	}
}
