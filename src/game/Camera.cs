using System;
using java.io;
using kairo.unity.io;
using kairo.unity.m3d4.util3d;

namespace game
{
	/// <summary>
	/// The view onto the current store's map: its scroll and its state. Map positions become
	/// screen positions inside the game view (form.GameForm.VIEW_*).
	/// </summary>
	public class Camera
	{
		/// <summary>Fixed-point unit of Vector3D positions.</summary>
		public const int POS_UNIT = 1000;
		/// <summary>State: the view follows the player (it snaps back to the map origin).</summary>
		public const int ST_PLAYER = 1;

		private static Camera instance_;

		/// <summary>Scroll of the view in map pixels.</summary>
		public int x_;
		public int y_;
		public int state_;
		public int mapId_;

		public static Camera GetInstance()
		{
			if (instance_ == null)
			{
				instance_ = new Camera();
			}
			return instance_;
		}

		public void Init()
		{
			x_ = 0;
			y_ = 0;
			state_ = ST_PLAYER;
			mapId_ = 0;
		}

		/// <summary>Map position (pixels) to the screen position in the game view.</summary>
		public static void ConvertScreenToCamera(int[] pos, int[] outPos)
		{
			Camera c = GetInstance();
			outPos[0] = pos[0] - c.x_ + form.GameForm.VIEW_X;
			outPos[1] = pos[1] - c.y_ + form.GameForm.VIEW_Y;
		}

		/// <summary>Map position in fixed point to the screen position in the game view.</summary>
		public static void ConvertGlobalToCamera(Vector3D pos, int[] outPos)
		{
			int[] p = { pos.x_ / POS_UNIT, pos.y_ / POS_UNIT };
			ConvertScreenToCamera(p, outPos);
		}

		/// <summary>Shows another store's map from its start.</summary>
		public void ChangeMap(int mapId)
		{
			mapId_ = mapId;
			x_ = 0;
			y_ = 0;
		}

		public void ChangeState(int state)
		{
			state_ = state;
			if (state_ == ST_PLAYER)
			{
				Update_move();
			}
		}

		/// <summary>Snaps the view to the current map (after a map change the view starts at 0, 0).</summary>
		public void Update_move()
		{
			if (state_ == ST_PLAYER)
			{
				x_ = 0;
				y_ = 0;
			}
		}

		public void Serialize(OutputStream os)
		{
			StreamUtil.WriteInt(os, x_);
			StreamUtil.WriteInt(os, y_);
			StreamUtil.WriteInt(os, state_);
			StreamUtil.WriteInt(os, mapId_);
		}

		public void Deserialize(InputStream @is)
		{
			x_ = StreamUtil.ReadInt(@is);
			y_ = StreamUtil.ReadInt(@is);
			state_ = StreamUtil.ReadInt(@is);
			mapId_ = StreamUtil.ReadInt(@is);
		}
	}
}
