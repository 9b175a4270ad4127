namespace form
{
	public class MiniGameForm
	{
	}
}
