namespace main
{
	/// <summary>Jingle ids (indices into AppData's sound list).</summary>
	public class AudioIdJ
	{
		/// <summary>A treasure found (new table, guest or menu).</summary>
		public const int SE_TAKARA_GET = 3;
		/// <summary>Fanfare.</summary>
		public const int SE_FANFARE_1 = 12;
	}
}
