namespace data
{
	public class Guest
	{
	}
}
