namespace game
{
	public class Bitmap
	{
	}
}
