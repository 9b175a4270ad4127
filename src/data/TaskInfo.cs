namespace data
{
	public class TaskInfo
	{
	}
}
