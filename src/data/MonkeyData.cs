namespace data
{
	public class MonkeyData
	{
	}
}
