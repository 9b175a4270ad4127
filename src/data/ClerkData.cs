using System;
using java.io;
using kairo.unity.io;

namespace data
{
	/// <summary>
	/// A clerk: master values from res/clerkdata.tsv and the per-game state (hired, job, levels,
	/// pay, bonuses, skills). The four shown values are 速度, 魅力, 調理 (0..999) and 研究 (3..99).
	/// </summary>
	public class ClerkData
	{
		/// <summary>jobInfo_ values: working in the hall, or in the kitchen.</summary>
		public const int TYPE_HALL = 1;
		/// <summary>Job.flag_ bits: the job still fits a hall clerk / a kitchen clerk after a job change.</summary>
		public const int JFLAG_HALL_MIX = Job.FLAG_HALL;
		public const int JFLAG_KITCHEN_MIX2 = Job.FLAG_KITCHEN;

		/// <summary>Assignment names by jobInfo_.</summary>
		public static string[] JOBINFO_STR = { "控室", "ホール", "キッチン" };
		/// <summary>Names of the four shown values.</summary>
		public static string[] PARAM_STR = { "速度", "魅力", "調理", "研究" };

		private const int PARAM_NUM = 4;
		private const int SKILL_SLOT_NUM = 3;
		private const int ENERGY_MAX = 100000;

		public int id_;
		public string name_;
		/// <summary>0 = male, 1 = female.</summary>
		public int sex_;
		public int faceImgId_;
		/// <summary>Job-offer rarity: bit 1&lt;&lt;(2+r) puts the clerk in rarity bucket r.</summary>
		public int flag_;

		/// <summary>0 = not working for the player, 1 = hired.</summary>
		public int state_;
		public int job_id_;
		public Job job_;
		/// <summary>Level (0..5) in each job, one entry per job.</summary>
		public int[] job_lv_;
		/// <summary>Experience in each job.</summary>
		public int[] job_exp_;
		/// <summary>TYPE_HALL, or 2 in the kitchen.</summary>
		public int jobInfo_;
		/// <summary>Store slot the clerk works in, -1 = restroom.</summary>
		public int nowStoreIndex;
		/// <summary>Monthly pay in yen.</summary>
		public int salary_;
		/// <summary>Pay of this year so far.</summary>
		public int totalSalary_;
		/// <summary>Bit 1&lt;&lt;month: the clerk worked in that month of this year.</summary>
		public int goWorkMonthNum_;
		/// <summary>Raises of the shown values from meals, in the order 速度, 魅力, 調理, 研究.</summary>
		public int[] bonus_up = new int[PARAM_NUM];
		/// <summary>Experience from meals, not yet given to the job.</summary>
		public int exp_storage_;
		/// <summary>Shown values with and without the equipped skills.</summary>
		public int[] disp_v = new int[PARAM_NUM];
		public int[] disp_v_nonSkill = new int[PARAM_NUM];
		/// <summary>Skill ids in the three slots, -1 = empty; slot 0 holds the job's own skill.</summary>
		public int[] skill_equipId = new int[SKILL_SLOT_NUM];
		/// <summary>Energy points (the bar is 3 px each) and the current energy, 0..100000.</summary>
		public int p_energy_;
		public int now_energy_;
		public bool new_;
		/// <summary>Sum of the clerk's job levels.</summary>
		public int lvUp_num_;
		/// <summary>Developments the clerk has done.</summary>
		public int study_num_;

		private int[] base_ = new int[PARAM_NUM];
		private int startState_;
		private int startJob_;
		private int[] startLv_;
		private int startJobInfo_;
		private int startSalary_;
		private int startEnergy_;

		/// <summary>
		/// Columns: id, name, sex, face, flag, state, job, job levels (one per job), jobInfo,
		/// base values (速度,魅力,調理,研究), salary, energy. Lists are comma separated.
		/// </summary>
		public static ClerkData[] Load(string[][] rows)
		{
			ClerkData[] clerks = new ClerkData[rows.Length];
			for (int i = 0; i < rows.Length; i++)
			{
				string[] r = rows[i];
				ClerkData c = new ClerkData();
				c.id_ = int.Parse(r[0]);
				c.name_ = r[1];
				c.sex_ = int.Parse(r[2]);
				c.faceImgId_ = int.Parse(r[3]);
				c.flag_ = int.Parse(r[4]);
				c.startState_ = int.Parse(r[5]);
				c.startJob_ = int.Parse(r[6]);
				c.startLv_ = main.AppData.ParseInts(r[7]);
				c.startJobInfo_ = int.Parse(r[8]);
				c.base_ = main.AppData.ParseInts(r[9]);
				c.startSalary_ = int.Parse(r[10]);
				c.startEnergy_ = int.Parse(r[11]);
				c.job_lv_ = (int[])c.startLv_.Clone();
				c.job_exp_ = new int[c.startLv_.Length];
				clerks[i] = c;
			}
			return clerks;
		}

		/// <summary>Back to the master start values (the job tables must be loaded).</summary>
		public void NewGame()
		{
			this.state_ = this.startState_;
			this.job_lv_ = (int[])this.startLv_.Clone();
			this.job_exp_ = new int[this.startLv_.Length];
			this.jobInfo_ = this.startJobInfo_;
			this.nowStoreIndex = -1;
			this.salary_ = this.startSalary_;
			this.totalSalary_ = 0;
			this.goWorkMonthNum_ = 0;
			this.exp_storage_ = 0;
			this.p_energy_ = this.startEnergy_;
			this.now_energy_ = ENERGY_MAX;
			this.new_ = false;
			this.study_num_ = 0;
			for (int i = 0; i < PARAM_NUM; i++)
			{
				this.bonus_up[i] = 0;
			}
			for (int i = 0; i < SKILL_SLOT_NUM; i++)
			{
				this.skill_equipId[i] = -1;
			}
			this.job_id_ = this.startJob_;
			this.SetClerkJobData();
			this.SetJob(this.startJob_);
		}

		/// <summary>Re-links the job from job_id_ and recounts the level sum from job_lv_.</summary>
		public void SetClerkJobData()
		{
			this.job_ = main.AppData.GetInstance().job_[this.job_id_];
			this.lvUp_num_ = 0;
			for (int i = 0; i < this.job_lv_.Length; i++)
			{
				this.lvUp_num_ += this.job_lv_[i];
			}
		}

		/// <summary>
		/// Changes to job jobId: a job never held starts at level 1, the skill slots become
		/// GetJobSkills(job), and the values are refreshed.
		/// </summary>
		public void SetJob(int jobId)
		{
			Job job = main.AppData.GetInstance().job_[jobId];
			Array.Copy(this.GetJobSkills(job), this.skill_equipId, SKILL_SLOT_NUM);
			this.job_id_ = jobId;
			this.job_ = job;
			job.state_ = 1;
			if (this.job_lv_[jobId] == 0)
			{
				this.job_lv_[jobId] = 1;
			}
			this.SetClerkJobData();
			this.SetDispValue();
		}

		/// <summary>
		/// The skill slots with job: slot 0 loses the current job's own skill and gets job's own
		/// skill, which takes a skill of its category out of the other slots (one skill a category,
		/// as in the skill choice).
		/// </summary>
		private int[] GetJobSkills(Job job)
		{
			int[] ids = (int[])this.skill_equipId.Clone();
			if (this.job_ != null && this.job_.learn_skillId[0] != -1 && ids[0] == this.job_.learn_skillId[0])
			{
				ids[0] = -1;
			}
			int own = job.learn_skillId[0];
			if (own == -1)
			{
				return ids;
			}
			Skill[] skills = main.AppData.GetInstance().skill_;
			ids[0] = own;
			for (int s = 1; s < SKILL_SLOT_NUM; s++)
			{
				if (ids[s] != -1 && skills[ids[s]].category_ == skills[own].category_)
				{
					ids[s] = -1;
				}
			}
			return ids;
		}

		/// <summary>
		/// Gives exp to the current job: the level rises while the exp reaches the level's need
		/// (exp_lv_[lv], the rest carries over), up to Job.LV_MAX. True when the job is mastered now.
		/// </summary>
		public bool AddJobExp(int exp)
		{
			int id = this.job_.id_;
			if (this.job_lv_[id] >= Job.LV_MAX)
			{
				return false;
			}
			this.job_exp_[id] += exp;
			while (this.job_lv_[id] < Job.LV_MAX && this.job_exp_[id] >= this.job_.exp_lv_[this.job_lv_[id]])
			{
				this.job_exp_[id] -= this.job_.exp_lv_[this.job_lv_[id]];
				this.job_lv_[id]++;
			}
			this.SetClerkJobData();
			this.SetDispValue();
			if (this.job_lv_[id] < Job.LV_MAX)
			{
				return false;
			}
			this.job_exp_[id] = 0;
			return true;
		}

		/// <summary>
		/// Values without skills for job: base x the job's rate, plus 10 per job level (研究: 1;
		/// job at level 0 counts as 1, as SetJob raises it), plus the meal bonuses.
		/// </summary>
		private int[] GetNonSkillValue(Job job)
		{
			int lvSum = this.job_lv_[job.id_] == 0 ? 1 : 0;
			for (int i = 0; i < this.job_lv_.Length; i++)
			{
				lvSum += this.job_lv_[i];
			}
			int[] v = new int[PARAM_NUM];
			for (int i = 0; i < PARAM_NUM; i++)
			{
				if (i == 3)
				{
					v[i] = main.AppData.Clamp(this.base_[i] * job.clerkParam_rate_[i] / 100 + lvSum + this.bonus_up[i], 3, 99);
				}
				else
				{
					v[i] = main.AppData.Clamp(this.base_[i] * job.clerkParam_rate_[i] / 100 + lvSum * 10 + this.bonus_up[i], 0, 999);
				}
			}
			return v;
		}

		/// <summary>The shown values the clerk has after SetJob(job), skills included.</summary>
		public int[] GetDispValue(Job job)
		{
			int[] v = this.GetNonSkillValue(job);
			int[] ids = this.GetJobSkills(job);
			Skill[] skills = main.AppData.GetInstance().skill_;
			for (int s = 0; s < SKILL_SLOT_NUM; s++)
			{
				if (ids[s] == -1)
				{
					continue;
				}
				for (int i = 0; i < PARAM_NUM; i++)
				{
					v[i] += skills[ids[s]].GetBonus(i);
				}
			}
			v[3] = main.AppData.Clamp(v[3], 3, 99);
			for (int i = 0; i < 3; i++)
			{
				v[i] = main.AppData.Clamp(v[i], 0, 999);
			}
			return v;
		}

		/// <summary>Refreshes disp_v and disp_v_nonSkill for the current job.</summary>
		public void SetDispValue()
		{
			int[] ns = this.GetNonSkillValue(this.job_);
			int[] v = this.GetDispValue(this.job_);
			Array.Copy(ns, this.disp_v_nonSkill, PARAM_NUM);
			Array.Copy(v, this.disp_v, PARAM_NUM);
		}

		/// <summary>The skill of category the clerk has learned (highest level), or -1.</summary>
		public int GetSkillIdFromCategory(int category)
		{
			main.AppData app = main.AppData.GetInstance();
			int best = -1;
			for (int j = 0; j < app.job_.Length && j < this.job_lv_.Length; j++)
			{
				int[] learn = app.job_[j].learn_skillId;
				for (int lv = 1; lv <= this.job_lv_[j] && lv < learn.Length; lv++)
				{
					int id = learn[lv];
					if (id == -1 || app.skill_[id].category_ != category)
					{
						continue;
					}
					if (best == -1 || app.skill_[id].lv_ > app.skill_[best].lv_)
					{
						best = id;
					}
				}
			}
			return best;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, this.state_);
			StreamUtil.WriteInt(os, this.job_id_);
			StreamUtil.WriteInt(os, this.jobInfo_);
			StreamUtil.WriteInt(os, this.nowStoreIndex);
			StreamUtil.WriteInt(os, this.salary_);
			StreamUtil.WriteInt(os, this.totalSalary_);
			StreamUtil.WriteInt(os, this.goWorkMonthNum_);
			StreamUtil.WriteInt(os, this.exp_storage_);
			StreamUtil.WriteInt(os, this.p_energy_);
			StreamUtil.WriteInt(os, this.now_energy_);
			StreamUtil.WriteInt(os, this.new_ ? 1 : 0);
			StreamUtil.WriteInt(os, this.study_num_);
			StreamUtil.WriteInt(os, this.job_lv_.Length);
			for (int i = 0; i < this.job_lv_.Length; i++)
			{
				StreamUtil.WriteInt(os, this.job_lv_[i]);
				StreamUtil.WriteInt(os, this.job_exp_[i]);
			}
			for (int i = 0; i < PARAM_NUM; i++)
			{
				StreamUtil.WriteInt(os, this.bonus_up[i]);
			}
			for (int i = 0; i < SKILL_SLOT_NUM; i++)
			{
				StreamUtil.WriteInt(os, this.skill_equipId[i]);
			}
		}

		public void Deserialize(InputStream @is)
		{
			this.state_ = StreamUtil.ReadInt(@is);
			this.job_id_ = StreamUtil.ReadInt(@is);
			this.jobInfo_ = StreamUtil.ReadInt(@is);
			this.nowStoreIndex = StreamUtil.ReadInt(@is);
			this.salary_ = StreamUtil.ReadInt(@is);
			this.totalSalary_ = StreamUtil.ReadInt(@is);
			this.goWorkMonthNum_ = StreamUtil.ReadInt(@is);
			this.exp_storage_ = StreamUtil.ReadInt(@is);
			this.p_energy_ = StreamUtil.ReadInt(@is);
			this.now_energy_ = StreamUtil.ReadInt(@is);
			this.new_ = StreamUtil.ReadInt(@is) != 0;
			this.study_num_ = StreamUtil.ReadInt(@is);
			int n = StreamUtil.ReadInt(@is);
			this.job_lv_ = new int[n];
			this.job_exp_ = new int[n];
			for (int i = 0; i < n; i++)
			{
				this.job_lv_[i] = StreamUtil.ReadInt(@is);
				this.job_exp_[i] = StreamUtil.ReadInt(@is);
			}
			for (int i = 0; i < PARAM_NUM; i++)
			{
				this.bonus_up[i] = StreamUtil.ReadInt(@is);
			}
			for (int i = 0; i < SKILL_SLOT_NUM; i++)
			{
				this.skill_equipId[i] = StreamUtil.ReadInt(@is);
			}
			this.SetClerkJobData();
			this.SetDispValue();
		}
	}
}
