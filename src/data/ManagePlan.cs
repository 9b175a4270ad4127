namespace data
{
	public class ManagePlan
	{
	}
}
