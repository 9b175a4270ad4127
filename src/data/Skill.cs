namespace data
{
	public class Skill
	{
	}
}
