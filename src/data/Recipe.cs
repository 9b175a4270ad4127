using System;
using java.io;
using kairo.unity.io;

namespace data
{
	/// <summary>
	/// A recipe: developing menu_ with foodA_ and foodB_ (either order; -1 = no food) gives the
	/// dish new_menu_. Master values from res/recipe.tsv; found state per game.
	/// </summary>
	public class Recipe
	{
		public int id_;
		public int menu_;
		public int foodA_;
		public int foodB_;
		public int new_menu_;

		/// <summary>0 = not yet found, otherwise found.</summary>
		public int state_;
		public bool new_;

		/// <summary>Columns: id, menu, foodA, foodB, new_menu.</summary>
		public static Recipe[] Load(string[][] rows)
		{
			Recipe[] recipes = new Recipe[rows.Length];
			for (int i = 0; i < rows.Length; i++)
			{
				string[] r = rows[i];
				Recipe rc = new Recipe();
				rc.id_ = int.Parse(r[0]);
				rc.menu_ = int.Parse(r[1]);
				rc.foodA_ = int.Parse(r[2]);
				rc.foodB_ = int.Parse(r[3]);
				rc.new_menu_ = int.Parse(r[4]);
				rc.NewGame();
				recipes[i] = rc;
			}
			return recipes;
		}

		public void NewGame()
		{
			this.state_ = 0;
			this.new_ = false;
		}

		/// <summary>A found recipe gets the new mark.</summary>
		public void ChangeState(int state)
		{
			this.state_ = state;
			if (state != 0)
			{
				this.new_ = true;
			}
		}

		/// <summary>The recipe whose dish and two foods (in either order) are these, or null.</summary>
		public static Recipe GetNewRecipe(Menu menu, Food foodA, Food foodB)
		{
			if (menu == null)
			{
				return null;
			}
			int a = foodA == null ? -1 : foodA.id_;
			int b = foodB == null ? -1 : foodB.id_;
			Recipe[] recipes = main.AppData.GetInstance().recipe_;
			for (int i = 0; i < recipes.Length; i++)
			{
				Recipe rc = recipes[i];
				if (rc.menu_ != menu.id_)
				{
					continue;
				}
				if ((rc.foodA_ == a && rc.foodB_ == b) || (rc.foodA_ == b && rc.foodB_ == a))
				{
					return rc;
				}
			}
			return null;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, this.state_);
			StreamUtil.WriteInt(os, this.new_ ? 1 : 0);
		}

		public void Deserialize(InputStream @is)
		{
			this.state_ = StreamUtil.ReadInt(@is);
			this.new_ = StreamUtil.ReadInt(@is) != 0;
		}
	}
}
