namespace data
{
	public class EventItem
	{
	}
}
