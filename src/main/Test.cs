namespace main
{
	public class Test
	{
	}
}
