using System;
using java.io;
using kairo.unity.io;
using kairo.unity.util;

namespace data
{
	/// <summary>
	/// A clerk job: master values from res/job.tsv and whether the player knows it yet.
	/// </summary>
	public class Job
	{
		/// <summary>flag_ bit: the job can work in the kitchen.</summary>
		public const int FLAG_KITCHEN = 2;
		/// <summary>flag_ bit: the job can work in the hall.</summary>
		public const int FLAG_HALL = 4;
		/// <summary>Highest job level (mastered).</summary>
		public const int LV_MAX = 5;

		/// <summary>Debug switch: every job change allowed. Off.</summary>
		public static bool JOBCHANGE_ALLOK = false;

		public int id_;
		public string name_;
		/// <summary>FLAG_KITCHEN / FLAG_HALL bits.</summary>
		public int flag_;
		/// <summary>Percent applied to the clerk's four base values (速度, 魅力, 調理, 研究).</summary>
		public int[] clerkParam_rate_;
		/// <summary>[0] = the job's own skill (kept in skill slot 0), [lv] = skill learned at level lv; -1 = none.</summary>
		public int[] learn_skillId;
		/// <summary>Experience needed to leave level lv (index 0..5).</summary>
		public int[] exp_lv_;
		/// <summary>Conditions for changing to this job: {job id, level} pairs.</summary>
		public int[][] termJobChange_;

		/// <summary>0 = unknown to the player (shown as 何かの職業), 1 = known.</summary>
		public int state_;
		/// <summary>Set by SetPossibleJobChange for the clerk being looked at.</summary>
		public bool temp_possibleJobChange;

		private int startState_;

		/// <summary>
		/// Columns: id, name, flag, state, param rates (4), learn skills (6), exp per level (6),
		/// job-change terms ("job:lv;job:lv", empty = none). Lists are comma separated.
		/// </summary>
		public static Job[] Load(string[][] rows)
		{
			Job[] jobs = new Job[rows.Length];
			for (int i = 0; i < rows.Length; i++)
			{
				string[] r = rows[i];
				Job j = new Job();
				j.id_ = int.Parse(r[0]);
				j.name_ = r[1];
				j.flag_ = int.Parse(r[2]);
				j.startState_ = int.Parse(r[3]);
				j.clerkParam_rate_ = main.AppData.ParseInts(r[4]);
				j.learn_skillId = main.AppData.ParseInts(r[5]);
				j.exp_lv_ = main.AppData.ParseInts(r[6]);
				string terms = r.Length > 7 ? r[7].Trim() : "";
				string[] ts = terms.Length == 0 ? new string[0] : terms.Split(';');
				j.termJobChange_ = new int[ts.Length][];
				for (int t = 0; t < ts.Length; t++)
				{
					j.termJobChange_[t] = main.AppData.ParseInts(ts[t].Replace(':', ','));
				}
				j.NewGame();
				jobs[i] = j;
			}
			return jobs;
		}

		public void NewGame()
		{
			this.state_ = this.startState_;
			this.temp_possibleJobChange = false;
		}

		/// <summary>Marks each job whose every condition cd meets (its level in the named job is high enough).</summary>
		public static void SetPossibleJobChange(ClerkData cd)
		{
			Job[] jobs = main.AppData.GetInstance().job_;
			for (int i = 0; i < jobs.Length; i++)
			{
				bool ok = true;
				for (int t = 0; t < jobs[i].termJobChange_.Length; t++)
				{
					int[] term = jobs[i].termJobChange_[t];
					if (cd.job_lv_[term[0]] < term[1])
					{
						ok = false;
						break;
					}
				}
				jobs[i].temp_possibleJobChange = ok;
			}
		}

		/// <summary>Whether the clerk's job now lets the clerk work as a chef (a kitchen job).</summary>
		public static bool Ch5ShefMaster(ClerkData clerk)
		{
			return BitUtil.Check(clerk.job_.flag_, FLAG_KITCHEN);
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, this.state_);
		}

		public void Deserialize(InputStream @is)
		{
			this.state_ = StreamUtil.ReadInt(@is);
		}
	}
}
