// Stand-in for the in-house framework's kairo.unity.io.Storage: the setup of the platform's file storage.
namespace kairo.unity.io
{
	public static class Storage
	{
		private static int type_;
		private static int size_;
		private static string folder_;

		/// <summary>Registers the storage settings and the folder name; the records live in RecordStore's folder, so nothing else is set up.</summary>
		public static void Setup(int type, int size, string folder)
		{
			type_ = type;
			size_ = size;
			folder_ = folder;
		}
	}
}
