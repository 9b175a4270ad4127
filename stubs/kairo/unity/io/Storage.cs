// Stand-in for the in-house framework's kairo.unity.io.Storage: the setup of the platform's file storage.
namespace kairo.unity.io
{
	public static class Storage
	{
		/// <summary>The records live in RecordStore's folder, so nothing is set up.</summary>
		public static void Setup(int type, int size, string folder)
		{
		}
	}
}
