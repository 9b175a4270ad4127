using java.io;
using kairo.unity.io;

namespace data
{
	/// <summary>
	///   An event run later; it is kept in the game's save (bins[18]).
	/// </summary>
	public class DelayEvent
	{
		/// <summary>The number of the script to run (AppData.GetDelayId / GetDelayScript).</summary>
		public int delayId_ = -1;
		/// <summary>The time left until it runs.</summary>
		public int wait_;
		/// <summary>The string arguments passed to the script (tab-separated).</summary>
		public string args_;

		public void Serialize(OutputStream output)
		{
			StreamUtil.WriteInt(output, delayId_);
			StreamUtil.WriteInt(output, wait_);
			StreamUtil.WriteString(output, args_);
		}

		public void Deserialize(InputStream input)
		{
			delayId_ = StreamUtil.ReadInt(input);
			wait_ = StreamUtil.ReadInt(input);
			args_ = StreamUtil.ReadString(input);
		}
	}
}
