namespace game
{
	/// <summary>Shared marker values of the store operation.</summary>
	public class Operation
	{
		/// <summary>No number: a clerk placed in no store.</summary>
		public const int NUM_NONE = -1;
	}
}
