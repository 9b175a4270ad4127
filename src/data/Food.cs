using System;
using java.io;
using kairo.unity.io;

namespace data
{
	/// <summary>
	/// A food (ingredient): master values from res/food.tsv and the per-game stock.
	/// </summary>
	public class Food
	{
		/// <summary>Category names by category_ ([0] is "all"); event command 22 releases a
		/// pumpkin-shop category by its bit.</summary>
		public static string[] CATEGORY_NAME = { "すべて", "野菜", "肉", "魚介", "穀物", "乳製品", "果物", "調味料" };

		/// <summary>Most of one food the player can hold.</summary>
		public const int HAVE_MAX = 99;

		public int id_;
		public string name_;
		/// <summary>1..7; list 0 of the food pickers is "all".</summary>
		public int category_;
		public int icon_;
		/// <summary>Rank; development needs research of at least menu rank plus food stars.</summary>
		public int star_;
		/// <summary>Pumpkin-shop price in yen.</summary>
		public int price_;
		/// <summary>Index (0..7) of the menu element (Menu.v_param_) this food works on.</summary>
		public int element_;
		public string en_explain_;

		/// <summary>0 = not yet found, 1 = found.</summary>
		public int state_;
		public int haveNum_;
		public bool new_;
		/// <summary>New mark in the pumpkin shop.</summary>
		public bool sellNew_;

		private int startState_;
		private int startHave_;

		/// <summary>Columns: id, name, category, icon, star, price, element, state, have, en_explain.</summary>
		public static Food[] Load(string[][] rows)
		{
			Food[] foods = new Food[rows.Length];
			for (int i = 0; i < rows.Length; i++)
			{
				string[] r = rows[i];
				Food f = new Food();
				f.id_ = int.Parse(r[0]);
				f.name_ = r[1];
				f.category_ = int.Parse(r[2]);
				f.icon_ = int.Parse(r[3]);
				f.star_ = int.Parse(r[4]);
				f.price_ = int.Parse(r[5]);
				f.element_ = int.Parse(r[6]);
				f.startState_ = int.Parse(r[7]);
				f.startHave_ = int.Parse(r[8]);
				f.en_explain_ = r.Length > 9 ? r[9] : "";
				f.NewGame();
				foods[i] = f;
			}
			return foods;
		}

		public void NewGame()
		{
			this.state_ = this.startState_;
			this.haveNum_ = this.startHave_;
			this.new_ = false;
			this.sellNew_ = true;
		}

		/// <summary>The player gets one of this food: it becomes known and the stock rises (at most 99).</summary>
		public static void FindFood(Food food)
		{
			if (food.state_ == 0)
			{
				food.state_ = 1;
			}
			if (food.haveNum_ < HAVE_MAX)
			{
				food.haveNum_++;
			}
			food.new_ = true;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, this.state_);
			StreamUtil.WriteInt(os, this.haveNum_);
			StreamUtil.WriteInt(os, this.new_ ? 1 : 0);
			StreamUtil.WriteInt(os, this.sellNew_ ? 1 : 0);
		}

		public void Deserialize(InputStream @is)
		{
			this.state_ = StreamUtil.ReadInt(@is);
			this.haveNum_ = StreamUtil.ReadInt(@is);
			this.new_ = StreamUtil.ReadInt(@is) != 0;
			this.sellNew_ = StreamUtil.ReadInt(@is) != 0;
		}
	}
}
