using System;
using java.io;
using kairo.unity.io;
using kairo.unity.ui;

namespace game
{
	/// <summary>
	/// The people of every store slot: guests (humans_s), clerks (clerks_s), guest groups
	/// (groups_s) and the dishes ordered at the tables (dishs, int[]{table, menuId}).
	/// </summary>
	public class HumanManager
	{
		public const int STORE_NUM = 3;
		/// <summary>Where clerks stand on the map (pixels): kitchen from the right, hall from the left.</summary>
		private const int KITCHEN_X = 200;
		private const int KITCHEN_Y = 180;
		private const int HALL_X = 30;
		private const int HALL_Y = 190;
		private const int CLERK_STEP = 22;

		private static HumanManager instance_;

		public java.util.Vector[] humans_s;
		public java.util.Vector[] clerks_s;
		public java.util.Vector[] groups_s;
		public java.util.Vector[] dishs;

		public static HumanManager GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new HumanManager();
				instance_.Init();
			}
			return instance_;
		}

		/// <summary>Empties every store.</summary>
		public void Init()
		{
			humans_s = NewLists();
			clerks_s = NewLists();
			groups_s = NewLists();
			dishs = NewLists();
		}

		private static java.util.Vector[] NewLists()
		{
			java.util.Vector[] v = new java.util.Vector[STORE_NUM];
			for (int i = 0; i < v.Length; i++)
			{
				v[i] = new java.util.Vector();
			}
			return v;
		}

		public java.util.Vector GetHumans_s(int store)
		{
			return humans_s[store];
		}

		public java.util.Vector GetClerks_s(int store)
		{
			return clerks_s[store];
		}

		public java.util.Vector GetGrooup_s(int store)
		{
			return groups_s[store];
		}

		/// <summary>Puts the clerk's figure on the store's map: hall clerks (jobInfo 1) in the hall, others in the kitchen.</summary>
		public void AddClerk(int store, int jobInfo, int clerkId)
		{
			java.util.Vector list = clerks_s[store];
			int sameArea = 0;
			for (int i = 0; i < list.Size(); i++)
			{
				if (((Human)list.ElementAt(i)).jobInfo == jobInfo)
				{
					sameArea++;
				}
			}
			Human h = new Human();
			h.kind = Human.KIND_CLERK;
			h.id = list.Size();
			h.data_index = clerkId;
			h.map_id = store;
			h.jobInfo = jobInfo;
			h.state = Human.ST_WORK;
			if (jobInfo == 1)
			{
				h.SetPos(HALL_X + sameArea * CLERK_STEP, HALL_Y);
			}
			else
			{
				h.SetPos(KITCHEN_X - sameArea * CLERK_STEP, KITCHEN_Y);
			}
			list.AddElement(h);
		}

		/// <summary>The guest with that number in the store, or null.</summary>
		public Human GetHumanFromId(int store, int id)
		{
			return Find(humans_s[store], id, false);
		}

		/// <summary>The clerk (by clerk id) on the store's map, or null.</summary>
		public Human GetClerkFromId(int store, int clerkId)
		{
			return Find(clerks_s[store], clerkId, true);
		}

		private static Human Find(java.util.Vector list, int id, bool byData)
		{
			for (int i = 0; i < list.Size(); i++)
			{
				Human h = (Human)list.ElementAt(i);
				if (h != null && (byData ? h.data_index : h.id) == id)
				{
					return h;
				}
			}
			return null;
		}

		/// <summary>An order of menuId is placed at the table setMathIndex of the store.</summary>
		public void OlderDish(int store, int setMathIndex, int menuId)
		{
			dishs[store].AddElement(new int[] { setMathIndex, menuId });
		}

		/// <summary>One frame of everyone in the store.</summary>
		public void Update(int store)
		{
			for (int i = 0; i < humans_s[store].Size(); i++)
			{
				((Human)humans_s[store].ElementAt(i)).Update();
			}
			for (int i = 0; i < clerks_s[store].Size(); i++)
			{
				((Human)clerks_s[store].ElementAt(i)).Update();
			}
		}

		/// <summary>Draws a guest figure (frame = guest id) at (x, y).</summary>
		public static void Draw_human(Graphics g, Human tmp, int x, int y, int guestId, int anim, int dir, bool flag, object extra, int opt)
		{
			DrawFigure(g, Human.SEB_GUEST, x, y, guestId);
		}

		/// <summary>Draws a clerk figure (frame = clerk id, or the job's id plus 100 for a figure of no clerk) at (x, y).</summary>
		public static void Draw_clerk(Graphics g, Human tmp, int x, int y, int clerkId, int anim, int dir, int jobInfo, bool big, data.Job job)
		{
			int frame = clerkId;
			if (clerkId < 0)
			{
				frame = job == null ? 100 : 100 + job.id_;
			}
			DrawFigure(g, Human.SEB_CLERK, x, y, frame);
		}

		public static void Draw_clerk(Graphics g, Human tmp, int x, int y, int clerkId, int anim, int dir, int jobInfo, bool big, data.Job job, int sex)
		{
			Draw_clerk(g, tmp, x, y, clerkId, anim, dir, jobInfo, big, job);
		}

		public static void Draw_clerk(Graphics g, Human tmp, int x, int y, int clerkId, int anim, int dir, int jobInfo, bool big, data.Job job, int sex, int faceImgId)
		{
			Draw_clerk(g, tmp, x, y, clerkId, anim, dir, jobInfo, big, job);
		}

		private static void DrawFigure(Graphics g, int seb, int x, int y, int frame)
		{
			main.AppData ad = main.AppData.GetInstance();
			if (ad.resCom_ == null || frame < 0)
			{
				return;
			}
			ad.resCom_.seb[seb].DrawFrame(g, x, y, ad.resCom_.img, frame);
		}

		/// <summary>Writes, per store, the guests, the clerks and the dishes.</summary>
		public void Serialize(OutputStream os)
		{
			for (int s = 0; s < STORE_NUM; s++)
			{
				WriteHumans(os, humans_s[s]);
				WriteHumans(os, clerks_s[s]);
				StreamUtil.WriteInt(os, dishs[s].Size());
				for (int i = 0; i < dishs[s].Size(); i++)
				{
					int[] d = (int[])dishs[s].ElementAt(i);
					StreamUtil.WriteInt(os, d[0]);
					StreamUtil.WriteInt(os, d[1]);
				}
			}
		}

		private static void WriteHumans(OutputStream os, java.util.Vector list)
		{
			StreamUtil.WriteInt(os, list.Size());
			for (int i = 0; i < list.Size(); i++)
			{
				((Human)list.ElementAt(i)).Serialize(os);
			}
		}

		public void Deserialize(InputStream @is)
		{
			Init();
			for (int s = 0; s < STORE_NUM; s++)
			{
				ReadHumans(@is, humans_s[s]);
				ReadHumans(@is, clerks_s[s]);
				int n = StreamUtil.ReadInt(@is);
				for (int i = 0; i < n; i++)
				{
					int table = StreamUtil.ReadInt(@is);
					int menuId = StreamUtil.ReadInt(@is);
					dishs[s].AddElement(new int[] { table, menuId });
				}
			}
		}

		private static void ReadHumans(InputStream @is, java.util.Vector list)
		{
			int n = StreamUtil.ReadInt(@is);
			for (int i = 0; i < n; i++)
			{
				Human h = new Human();
				h.Deserialize(@is);
				list.AddElement(h);
			}
		}

		/// <summary>Second pass after the maps are final: a slot without a map has nobody on it.</summary>
		public void Deserialize2()
		{
			game.Map[] maps = main.AppData.maps_;
			for (int s = 0; s < STORE_NUM; s++)
			{
				if (s < maps.Length && maps[s] != null)
				{
					continue;
				}
				humans_s[s].RemoveAllElements();
				clerks_s[s].RemoveAllElements();
				groups_s[s].RemoveAllElements();
				dishs[s].RemoveAllElements();
			}
		}
	}
}
