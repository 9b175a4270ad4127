namespace main
{
	public class AudioIdJ
	{
	}
}
