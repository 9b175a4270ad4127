namespace main
{
	public class Main
	{
	}
}
