// Stand-in for the in-house framework's kairo.unity.io.RecordStore: numbered records kept as files under GAME_SAVE_DIR.
using System;
using System.IO;

namespace kairo.unity.io
{
	/// <summary>
	/// Record stores kept as files: store S, record R is the file storeS/recordR.dat in the folder
	/// named by the environment variable GAME_SAVE_DIR (default "save" in the working directory).
	/// The game uses store 0: record 0 the system save, 1-2 the manual slots, 3-4 the autosaves.
	/// </summary>
	public class RecordStore
	{
		private readonly int storeId_;

		private RecordStore(int storeId)
		{
			storeId_ = storeId;
		}

		/// <summary>The folder that holds the stores.</summary>
		private static string GetDirectory()
		{
			string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
			if (string.IsNullOrEmpty(dir))
			{
				dir = "save";
			}
			return Path.GetFullPath(dir);
		}

		private static string StoreDir(int storeId)
		{
			return Path.Combine(GetDirectory(), "store" + storeId);
		}

		private static string RecordFile(int storeId, int recordId)
		{
			return Path.Combine(StoreDir(storeId), "record" + recordId + ".dat");
		}

		/// <summary>Records are kept as preferences (true) or files; here both end in the same files.</summary>
		public static void SetPreferenceMode(bool mode)
		{
		}

		/// <summary>True when the record stores already exist, false on a first start.</summary>
		public static bool Setup()
		{
			return Directory.Exists(GetDirectory());
		}

		public static void CreateRecordStore()
		{
			Directory.CreateDirectory(GetDirectory());
		}

		/// <summary>Registers the names of the resource files; ignored.</summary>
		public static void SetResourceFiles(string[] files)
		{
		}

		/// <summary>Moves preference records to files; records are always files here, so nothing moves.</summary>
		public static void PreferencesToFile()
		{
		}

		/// <summary>Opens store storeId, creating it when it does not exist.</summary>
		public static RecordStore OpenRecordStore(int storeId)
		{
			Directory.CreateDirectory(StoreDir(storeId));
			return new RecordStore(storeId);
		}

		/// <summary>The bytes of a record; a missing record throws.</summary>
		public static byte[] ReadRecord(int storeId, int recordId)
		{
			string file = RecordFile(storeId, recordId);
			if (!File.Exists(file))
			{
				throw new IOException("record " + recordId + " of store " + storeId + " does not exist");
			}
			return File.ReadAllBytes(file);
		}

		/// <summary>The number of records the store holds.</summary>
		public int GetNumRecords()
		{
			string dir = StoreDir(storeId_);
			if (!Directory.Exists(dir))
			{
				return 0;
			}
			return Directory.GetFiles(dir, "record*.dat").Length;
		}

		/// <summary>Creates or replaces a record.</summary>
		public void WriteRecord(int recordId, byte[] data)
		{
			string file = RecordFile(storeId_, recordId);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllBytes(file, data);
		}

		/// <summary>Deletes a record; a missing record throws.</summary>
		public void DeleteRecord(int recordId)
		{
			string file = RecordFile(storeId_, recordId);
			if (!File.Exists(file))
			{
				throw new IOException("record " + recordId + " of store " + storeId_ + " does not exist");
			}
			File.Delete(file);
		}

		/// <summary>Nothing is held open between calls.</summary>
		public void CloseRecordStore()
		{
		}
	}
}
