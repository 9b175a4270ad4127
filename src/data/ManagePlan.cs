using System;
using java.io;
using kairo.unity.io;
using form;
using main;

namespace data
{
	/// <summary>
	/// A management plan (経営計画). A store runs one plan at a time: it is paid and started by
	/// DecideLeaderInstruct, runs term_ game hours (acting_cnt counts down in game time units,
	/// 10800 a day) and on completion opens the window that carries it out.
	/// </summary>
	public class ManagePlan
	{
		public const int LEADRT_INSTR_SUCCESS = 0;
		public const int LEADRT_INSTR_NO_MONEY = 1;
		private const int LEADRT_INSTR_NO_STORE = 2;

		/// <summary>0 locked, 1 offered, 2 used up, 5 running.</summary>
		private const int STATE_RUNNING = 5;

		/// <summary>Task names by task_ (only the kinds the data holds are named).</summary>
		public static string[] TASK_NAME = new string[] { "求人", "", "改装", "新規出店", "移転", "", "", "", "広告", "", "", "仕入れ", "店舗拡張" };

		public int id_;
		public string name_;
		public string explain_;
		/// <summary>Cell of the plan icon image (6 a row).</summary>
		public int icon_;
		public int task_;
		public int cost_;
		/// <summary>Duration in game hours.</summary>
		public int term_;
		/// <summary>The store slot the plan works on (fixed in the data for reform and move).</summary>
		public int taskOpt_storeNumber_;
		/// <summary>Advertising: the clerk (clerkData_ index) who runs it.</summary>
		public int taskOpt_obj_;
		public int nextState_fail_;
		public int state_;
		public bool new_;
		public int acting_cnt;
		/// <summary>Area: {site id}; reform: {floor, regi, wall layout ids, store slot}.</summary>
		public int[] acting_dataAry = new int[0];
		public int temp_minCost_;

		private int start_state_;
		private int start_storeNumber_;

		/// <summary>Columns: id, name, task, icon, cost, term (hours), store slot, state, fail state, explain.</summary>
		public static ManagePlan[] Load(string[][] rows)
		{
			ManagePlan[] ret = new ManagePlan[rows.Length];
			for (int i = 0; i < rows.Length; i++)
			{
				string[] r = rows[i];
				ManagePlan m = new ManagePlan();
				m.id_ = int.Parse(r[0]);
				m.name_ = r[1];
				m.task_ = int.Parse(r[2]);
				m.icon_ = int.Parse(r[3]);
				m.cost_ = int.Parse(r[4]);
				m.term_ = int.Parse(r[5]);
				m.start_storeNumber_ = int.Parse(r[6]);
				m.start_state_ = int.Parse(r[7]);
				m.nextState_fail_ = int.Parse(r[8]);
				m.explain_ = r[9];
				m.NewGame();
				ret[i] = m;
			}
			return ret;
		}

		/// <summary>Sets the state; a plan offered again after being locked or used gets the new mark.</summary>
		public void ChangeState(int state)
		{
			if (state == 1 && (state_ == 0 || state_ == 2))
			{
				new_ = true;
			}
			state_ = state;
		}

		/// <summary>The window that asks for the plan's target first (site or layout), or null.</summary>
		public SubForm SelectLeaderInstruct()
		{
			if (task_ == TaskInfo.TYPE_REFORM)
			{
				return new SubForm(SubForm.TYPE_SETLAYOUT);
			}
			if (task_ == TaskInfo.TYPE_OPEN || task_ == TaskInfo.TYPE_EXTEND || task_ == TaskInfo.TYPE_FRANCHISE)
			{
				return new SubForm(SubForm.TYPE_AREA_INFO);
			}
			return null;
		}

		/// <summary>
		/// Starts the plan in store slot storeIndex. Site and layout plans were paid by their
		/// picker; the purchase plan needs money for the cheapest item; the others pay cost_.
		/// </summary>
		public int DecideLeaderInstruct(int storeIndex)
		{
			AppData ap = AppData.GetInstance();
			PlayerData p = PlayerData.GetInstance();
			Store store = p.now_store[storeIndex];
			if (store == null)
			{
				return LEADRT_INSTR_NO_STORE;
			}
			long money = ap.save_.lngs[PlayerData.LNG_MONEY];
			bool paidByPicker = task_ == TaskInfo.TYPE_REFORM || task_ == TaskInfo.TYPE_OPEN
				|| task_ == TaskInfo.TYPE_EXTEND || task_ == TaskInfo.TYPE_FRANCHISE;
			if (task_ == TaskInfo.TYPE_PURCHASE)
			{
				if (temp_minCost_ > money)
				{
					return LEADRT_INSTR_NO_MONEY;
				}
			}
			else if (!paidByPicker)
			{
				if (cost_ > money)
				{
					return LEADRT_INSTR_NO_MONEY;
				}
				if (cost_ > 0)
				{
					// The report row: hiring under 店員, flyers under the store's 店舗, the rest under 建設費.
					int kind = task_ == TaskInfo.TYPE_HIRE ? AppData.SUBMONEY_TYPE_SALARY
						: task_ == TaskInfo.TYPE_ADVERTISE ? AppData.SUBMONEY_TYPE_SHOP_DECORATION : AppData.SUBMONEY_TYPE_NEW_BRANCH;
					ap.SubMoney(cost_, kind, storeIndex);
				}
			}
			if (task_ == TaskInfo.TYPE_HIRE || task_ == TaskInfo.TYPE_ADVERTISE || task_ == TaskInfo.TYPE_PURCHASE || task_ == TaskInfo.TYPE_OPEN)
			{
				taskOpt_storeNumber_ = storeIndex;
			}
			if (task_ == TaskInfo.TYPE_ADVERTISE)
			{
				taskOpt_obj_ = SelectClerk(store, ap);
			}
			store.acting_leaderInstructId_ = id_;
			acting_cnt = term_ * 10800 / 24;
			ChangeState(STATE_RUNNING);
			return LEADRT_INSTR_SUCCESS;
		}

		/// <summary>The first clerk of the store (hall, then kitchen), else the first hired clerk.</summary>
		private static int SelectClerk(Store store, AppData ap)
		{
			for (int i = 0; i < store.clerk_hall.Length; i++)
			{
				if (store.clerk_hall[i] != -1)
				{
					return store.clerk_hall[i];
				}
			}
			for (int i = 0; i < store.clerk_kitchen.Length; i++)
			{
				if (store.clerk_kitchen[i] != -1)
				{
					return store.clerk_kitchen[i];
				}
			}
			for (int i = 0; i < ap.clerkData_.Length; i++)
			{
				if (ap.clerkData_[i].state_ == 1)
				{
					return i;
				}
			}
			return 0;
		}

		/// <summary>
		/// Advances every running plan by time game units (10800 a day) and completes those
		/// that reach 0. The game clock calls it with the time it adds.
		/// </summary>
		public static void UpdateActing(int time)
		{
			AppData ap = AppData.GetInstance();
			PlayerData p = PlayerData.GetInstance();
			for (int i = 0; i < p.now_store.Length; i++)
			{
				Store store = p.now_store[i];
				if (store == null || store.acting_leaderInstructId_ == -1)
				{
					continue;
				}
				ManagePlan plan = ap.mplan_[store.acting_leaderInstructId_];
				plan.acting_cnt -= time;
				if (plan.acting_cnt > 0)
				{
					continue;
				}
				plan.acting_cnt = 0;
				store.acting_leaderInstructId_ = -1;
				plan.Complete(ap, p);
			}
		}

		/// <summary>
		/// The plan is done: it is offered again (opening is used up once every slot is taken)
		/// and the window that carries it out opens.
		/// </summary>
		private void Complete(AppData ap, PlayerData p)
		{
			if (task_ == TaskInfo.TYPE_OPEN && p.nowStoreNum + 1 >= p.now_store.Length)
			{
				ChangeState(2);
			}
			else
			{
				ChangeState(1);
			}
			int type = -1;
			switch (task_)
			{
				case TaskInfo.TYPE_HIRE:
				case TaskInfo.TYPE_ADVERTISE:
					type = SubForm.TYPE_CLERK_JOBOFFER;
					break;
				case TaskInfo.TYPE_REFORM:
					type = SubForm.TYPE_REFORM;
					break;
				case TaskInfo.TYPE_OPEN:
					type = SubForm.TYPE_STORE_NEWOPEN;
					break;
				case TaskInfo.TYPE_EXTEND:
					type = SubForm.TYPE_STORE_MOVE;
					break;
				case TaskInfo.TYPE_FRANCHISE:
					type = SubForm.TYPE_STORE_EXTEND;
					break;
				case TaskInfo.TYPE_PURCHASE:
					if (p.pumpkin_sellItem.Size() > 0)
					{
						type = SubForm.TYPE_PUMPKIN;
					}
					break;
			}
			if (type == -1)
			{
				return;
			}
			SubForm sub = new SubForm(type);
			sub.mplan_index = id_;
			sub.nowStore_index = taskOpt_storeNumber_;
			ap.Push(sub);
		}

		public void NewGame()
		{
			state_ = start_state_;
			taskOpt_storeNumber_ = start_storeNumber_;
			taskOpt_obj_ = 0;
			new_ = false;
			acting_cnt = 0;
			acting_dataAry = new int[0];
			temp_minCost_ = 0;
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, state_);
			StreamUtil.WriteBoolean(os, new_);
			StreamUtil.WriteInt(os, acting_cnt);
			StreamUtil.WriteInt(os, taskOpt_storeNumber_);
			StreamUtil.WriteInt(os, taskOpt_obj_);
			StreamUtil.WriteInt(os, acting_dataAry.Length);
			for (int i = 0; i < acting_dataAry.Length; i++)
			{
				StreamUtil.WriteInt(os, acting_dataAry[i]);
			}
		}

		public void Deserialize(InputStream @is)
		{
			state_ = StreamUtil.ReadInt(@is);
			new_ = StreamUtil.ReadBoolean(@is);
			acting_cnt = StreamUtil.ReadInt(@is);
			taskOpt_storeNumber_ = StreamUtil.ReadInt(@is);
			taskOpt_obj_ = StreamUtil.ReadInt(@is);
			acting_dataAry = new int[StreamUtil.ReadInt(@is)];
			for (int i = 0; i < acting_dataAry.Length; i++)
			{
				acting_dataAry[i] = StreamUtil.ReadInt(@is);
			}
		}
	}
}
