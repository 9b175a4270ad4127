using System;

namespace data
{
	/// <summary>
	/// A clerk skill: master values from res/skill.tsv. A skill of category 0..3 raises the
	/// clerk's shown value of the same index (速度, 魅力, 調理, 研究) while it is equipped.
	/// </summary>
	public class Skill
	{
		/// <summary>Names of the skill categories, by category_.</summary>
		public static string[] CATEGORY_NAME = { "スピードアップ", "魅力アップ", "調理アップ", "研究アップ" };

		public int id_;
		public int category_;
		public int lv_;
		public string dispName_;
		public string explain_;

		/// <summary>Columns: id, category, lv, dispName, explain.</summary>
		public static Skill[] Load(string[][] rows)
		{
			Skill[] skills = new Skill[rows.Length];
			for (int i = 0; i < rows.Length; i++)
			{
				string[] r = rows[i];
				Skill s = new Skill();
				s.id_ = int.Parse(r[0]);
				s.category_ = int.Parse(r[1]);
				s.lv_ = int.Parse(r[2]);
				s.dispName_ = r[3];
				s.explain_ = r[4];
				skills[i] = s;
			}
			return skills;
		}

		/// <summary>Skills hold master values only: nothing to reset.</summary>
		public void NewGame()
		{
		}

		/// <summary>The raise this skill gives to shown value index param (研究 is on a 3..99 scale).</summary>
		public int GetBonus(int param)
		{
			if (this.category_ != param)
			{
				return 0;
			}
			return param == 3 ? this.lv_ * 3 : this.lv_ * 20;
		}
	}
}
