using System;
using java.io;
using kairo.unity.io;
using kairo.unity.ui;
using kairo.unity.m3d4.util3d;

namespace game
{
	/// <summary>
	/// A person on a store map: a guest or a clerk. It keeps its place, its state and a queue
	/// of commands that Update runs one a frame.
	/// </summary>
	public class Human
	{
		public const int KIND_CLERK = 1;

		/// <summary>States of a guest: seated before ordering, waiting for the dish, eating, rating the store before leaving; of a clerk: working.</summary>
		public const int ST_ORDER = 0;
		public const int ST_COOK = 1;
		public const int ST_EAT = 2;
		public const int ST_EVA = 3;
		public const int ST_WORK = 4;

		/// <summary>Commands of the queue.</summary>
		private const int CMD_FLAG_OFF = 0;
		private const int CMD_CHANGE_SEB = 1;
		private const int CMD_CHANGE_STATE = 2;

		/// <summary>Sprite banks of resCom_ for guests and clerks (one frame per person id).</summary>
		public const int SEB_GUEST = 2;
		public const int SEB_CLERK = 3;

		/// <summary>Balloon texts of the development kitchen, [category][id].</summary>
		public static string[][] ef_fukiMessage = {
			new string[] { "ひらめいた!", "いい感じ!", "うーん…" },
			new string[] { "完成!", "もう少し…" },
		};

		public int kind;
		/// <summary>Number of the person in its store.</summary>
		public int id;
		/// <summary>Guest id (guest_) or clerk id (clerkData_).</summary>
		public int data_index = -1;
		/// <summary>The store slot whose map the person is on.</summary>
		public int map_id;
		/// <summary>Clerk: 1 hall, otherwise kitchen.</summary>
		public int jobInfo;
		public int state;
		/// <summary>FLAG_ASK: the player chooses the guest's dish (window 79); cleared when the guest declines.</summary>
		public int flag;
		public const int FLAG_ASK = 4;
		/// <summary>Frames in the current state.</summary>
		public int cnt;
		public int sebType = Bitmap.TYPE_NORMAL;
		public int frame;
		public int direct;
		/// <summary>Position on the map in pixels.</summary>
		public int[] screen_pos = new int[2];
		/// <summary>Position on the map in fixed point (Camera.POS_UNIT).</summary>
		public Vector3D pos = new Vector3D();
		/// <summary>Orders, int[]{menuId, count}.</summary>
		public java.util.Vector older_menu = new java.util.Vector();
		/// <summary>The table the person sits at.</summary>
		public SetMath use_tableSetMath;

		private java.util.Vector script_ = new java.util.Vector();

		public Human()
		{
		}

		/// <summary>Puts the person at a map position (pixels).</summary>
		public void SetPos(int x, int y)
		{
			screen_pos[0] = x;
			screen_pos[1] = y;
			pos.x_ = x * Camera.POS_UNIT;
			pos.y_ = y * Camera.POS_UNIT;
		}

		public void ClearScript()
		{
			script_.RemoveAllElements();
		}

		public void AddCommandFlagOff(int f)
		{
			script_.AddElement(new int[] { CMD_FLAG_OFF, f });
		}

		public void AddCommandChangeSeb(int sebType)
		{
			script_.AddElement(new int[] { CMD_CHANGE_SEB, sebType });
		}

		public void AddCommandChangeState(int st)
		{
			script_.AddElement(new int[] { CMD_CHANGE_STATE, st });
		}

		/// <summary>Commands are still queued.</summary>
		public bool IsBusy()
		{
			return script_.Size() > 0;
		}

		/// <summary>The person still holds the chair of its table.</summary>
		public bool IsSeated()
		{
			return use_tableSetMath != null && use_tableSetMath.using_customer == this;
		}

		/// <summary>h leaves its chair: its table is free again.</summary>
		public void Proc_registPartChair(Human h)
		{
			if (h.use_tableSetMath != null)
			{
				h.use_tableSetMath.using_customer = null;
			}
		}

		/// <summary>One frame: the animation counter and the next queued command.</summary>
		public void Update()
		{
			frame++;
			if (script_.Size() == 0)
			{
				return;
			}
			int[] cmd = (int[])script_.ElementAt(0);
			script_.RemoveElementAt(0);
			switch (cmd[0])
			{
			case CMD_FLAG_OFF:
				flag &= ~cmd[1];
				break;
			case CMD_CHANGE_SEB:
				sebType = cmd[1];
				break;
			case CMD_CHANGE_STATE:
				state = cmd[1];
				cnt = 0;
				break;
			}
		}

		/// <summary>Draws the person at screen (x, y).</summary>
		public void Draw(Graphics g, int x, int y, int layer, bool flag)
		{
			if (kind == KIND_CLERK)
			{
				HumanManager.Draw_clerk(g, this, x, y, data_index, frame, direct, jobInfo, flag, null);
			}
			else
			{
				HumanManager.Draw_human(g, this, x, y, data_index, frame, direct, flag, null, layer);
			}
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, kind);
			StreamUtil.WriteInt(os, id);
			StreamUtil.WriteInt(os, data_index);
			StreamUtil.WriteInt(os, map_id);
			StreamUtil.WriteInt(os, jobInfo);
			StreamUtil.WriteInt(os, state);
			StreamUtil.WriteInt(os, direct);
			StreamUtil.WriteInt(os, screen_pos[0]);
			StreamUtil.WriteInt(os, screen_pos[1]);
			StreamUtil.WriteInt(os, older_menu.Size());
			for (int i = 0; i < older_menu.Size(); i++)
			{
				int[] o = (int[])older_menu.ElementAt(i);
				StreamUtil.WriteInt(os, o[0]);
				StreamUtil.WriteInt(os, o[1]);
			}
		}

		public void Deserialize(InputStream @is)
		{
			kind = StreamUtil.ReadInt(@is);
			id = StreamUtil.ReadInt(@is);
			data_index = StreamUtil.ReadInt(@is);
			map_id = StreamUtil.ReadInt(@is);
			jobInfo = StreamUtil.ReadInt(@is);
			state = StreamUtil.ReadInt(@is);
			direct = StreamUtil.ReadInt(@is);
			int x = StreamUtil.ReadInt(@is);
			int y = StreamUtil.ReadInt(@is);
			SetPos(x, y);
			older_menu = new java.util.Vector();
			int n = StreamUtil.ReadInt(@is);
			for (int i = 0; i < n; i++)
			{
				int menuId = StreamUtil.ReadInt(@is);
				int count = StreamUtil.ReadInt(@is);
				older_menu.AddElement(new int[] { menuId, count });
			}
		}
	}
}
