namespace data
{
	public class MonkeyForBanhao
	{
	}
}
