namespace data
{
	/// <summary>
	///   Event ids (indexes into AppData.eventData_, column 0 of res/eventdata.tsv).
	/// </summary>
	public class EventItem
	{
		public const int TYPE_FIRST_TOP_REG = 140;				// 立地を拡張した (初回)
		public const int TYPE_LEADERSELECT_AFTER = 141;			// 経営計画を実行した後
		public const int TYPE_FIRSTROOM = 142;					// テーブルを置いた
		public const int TYPE_FIRST_FC_SELECT_TOP = 143;		// フランチャイズの拡張限界
		public const int TYPE_FIRST_LEADER_STOREEVA = 144;		// 臨時リーダーがフランチャイズ開店中
		public const int TYPE_SFCH_OPEN = 145;					// 支店を開店できない立地
		public const int TYPE_PAID_SALARY = 146;				// 給料を支払った
		public const int TYPE_REG_AFTER = 147;					// 食材探しをやめた
		public const int TYPE_FOODSEACH_START = 148;			// 食材探しに出発
		public const int TYPE_EXPLORE_AFTER = 149;				// 食材探しから帰った (初回)
		public const int TYPE_SETLAYOUT_SAME_LAYOUT = 150;		// 同じ内装を選んだ
		public const int TYPE_CLERK_REGION_SEL = 151;			// その職業では担当できない
		public const int TYPE_CANTDETCH_SKILL = 152;			// 外せないスキル
		public const int TYPE_CLERK_DET_SKILL_LATER = 153;		// 転職した店員のあいさつ
		public const int TYPE_SHEF_MASTER = 154;				// シェフを任せられる店員が育った
		public const int TYPE_MENU_OPENSET_FINISH = 155;		// 新しいお店の開店
		public const int TYPE_MENU_OPENSET = 156;				// 開店前のメニュー設定
		public const int TYPE_MENU_OPENSETTING = 157;			// 開店前の店員配置
		public const int TYPE_MOVE_BRANCH_ENTRY = 158;			// 移転の完了
		public const int TYPE_MOVE_BRANCH_OPENSETTING = 159;	// 移転後の店員配置
		public const int TYPE_BRANCH_REFORM_REPORT = 160;		// 改装の完了
		public const int TYPE_FIRSTEVENT_212_FIRST = 212;		// 立食コーナーを置いた (初回)
	}
}
