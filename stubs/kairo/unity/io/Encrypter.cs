// Stand-in for the in-house framework's kairo.unity.io.Encrypter: the key for stored data. The key is kept and never used; records are stored as they are.
namespace kairo.unity.io
{
	public static class Encrypter
	{
		private static byte[] key_;

		/// <summary>Stores a copy of the key and ignores it.</summary>
		public static void SetEncryptionKey(byte[] key)
		{
			key_ = key == null ? null : (byte[])key.Clone();
		}
	}
}
