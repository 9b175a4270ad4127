namespace form
{
	public class BootForm
	{
	}
}
