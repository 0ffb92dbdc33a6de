using UnityEngine;
using System.Collections.Generic;

public class RoomInfomation : MonoBehaviour 
{
	public class Rect 
	{
		/// <summary>The X coordinate of the upper-left corner of the rectangle.</summary>
		public int left;
		/// <summary>The Y coordinate of the upper-left corner of the rectangle.</summary>
		public int top;
		/// <summary>The X coordinate of the lower-right corner of the rectangle.</summary>
		public int right;
		/// <summary>The Y coordinate of the lower-right corner of the rectangle.</summary>
		public int bottom;

		/// <summary>横の長さを取得。</summary>
		/// <returns>横の長さを返す。</returns>
		public int Width {
			get { return right - left; }
		}

		// <summary>縦の長さを取得。</summary>
		/// <returns>縦の長さを返す。</returns>
		public int Height {
			get { return bottom - top; }
		}

		// <summary>面積を取得。</summary>
		/// <returns>面積を返す。</returns>
		public int Measure {
			get { return Width * Height; }
		}

		// <summary>すべてのメンバ情報をデバッグログに表示。</summary>
		public void Dump()
		{
			MonoBehaviour.print ("<Rect l,t,r,b = " + left + "," + top + "," + right + "," + bottom + "> w,h = " + Width + "," + Height );
		}
	}
	//エリア:分割の単位
	public Rect area;

	//部屋
	public Rect room;

	public RoomInfomation()
	{
		area = new Rect ();
		room = new Rect ();
	}

	//最初に作成
	public RoomInfomation Format(int x,int y)
	{
		RoomInfomation roomInfomation = new RoomInfomation ();
		roomInfomation.area.left = 1;
		roomInfomation.area.top = 1;
		roomInfomation.area.right = x -1;
		roomInfomation.area.bottom = y -1;
		return roomInfomation;
	}

	//前のエリア情報をコピー
	public RoomInfomation Copy(List<RoomInfomation> roomInfo)
	{
		RoomInfomation roomInfomation = new RoomInfomation ();
		roomInfomation.area.left = roomInfo [roomInfo.Count - 1].area.left;
		roomInfomation.area.top = roomInfo [roomInfo.Count - 1].area.top;
		roomInfomation.area.bottom = roomInfo [roomInfo.Count - 1].area.bottom;
		roomInfomation.area.right = roomInfo [roomInfo.Count - 1].area.right;
		return roomInfomation;
	}

	//エリアは存在するが部屋は存在しないかを判定
	public bool NoRoomJugde(RoomInfomation RmInfo)
	{
		int left = RmInfo.room.left;
		int right = RmInfo.room.right;
		int top = RmInfo.room.top;
		int bottom = RmInfo.room.bottom;

		if (left == 0 && right == 0 && top == 0 && bottom == 0) 
		{
			return true;
		}

		return false;
	}
}
