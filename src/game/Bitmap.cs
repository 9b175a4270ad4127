namespace game
{
	/// <summary>Sprite sets of a person.</summary>
	public class Bitmap
	{
		/// <summary>The normal set (standing, walking).</summary>
		public const int TYPE_NORMAL = 0;
	}
}
