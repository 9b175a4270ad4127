// Stand-in for the in-house framework's kairo.unity.io.Encrypter: the key for stored data. The key is ignored; records are stored as they are.
namespace kairo.unity.io
{
	public static class Encrypter
	{
		/// <summary>Ignores the key.</summary>
		public static void SetEncryptionKey(byte[] key)
		{
		}
	}
}
