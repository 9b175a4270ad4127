using java.io;
using kairo.unity.io;

namespace data
{
	/// <summary>
	///   後で実行するイベント。ゲームのセーブ (bins[18]) に入る。
	/// </summary>
	public class DelayEvent
	{
		/// <summary>実行する台本の番号 (AppData.GetDelayId / GetDelayScript)</summary>
		public int delayId_ = -1;
		/// <summary>実行までの残り時間</summary>
		public int wait_;
		/// <summary>台本に渡す文字列引数 (タブ区切り)</summary>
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
