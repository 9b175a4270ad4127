namespace data
{
	public class PlayerData
	{
	}
}
