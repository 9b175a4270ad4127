namespace data
{
	public class Job
	{
	}
}
