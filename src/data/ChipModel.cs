namespace data
{
	public class ChipModel
	{
	}
}
