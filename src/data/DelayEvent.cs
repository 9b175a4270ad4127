namespace data
{
	public class DelayEvent
	{
	}
}
