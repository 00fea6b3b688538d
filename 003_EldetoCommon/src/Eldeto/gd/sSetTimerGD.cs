/*
 * Carries one seat's turn-timer setting as a fixed-layout packet. packMsgBody writes the fields
 * and unpackMsgBody reads them back in the same order, so the two lists must change together.
 */
namespace Eldeto.gd
{
	using System;
	using UnityEngine;
    using Eldeto.Common;
	
	
	// 设置出牌计时
	public class sSetTimerGD : BasePacker
	{
		public const int _SIZE = 49;

		public override string ToString()
		{
			return string.Format("{0}: seat={1}, seconds={2}",
				base.ToString(),
				this.seat,
				this.second);
		}
	
		public byte seat =0;		// 我的，是设置客户端,其他都是广播 (对应0~5位置） 
		public uint timerid =0;		// 计时器ID 参考SN_Timer
		public uint second =0;			// 计时总长度 ms
		public bool useui =false;		// 是否显示时钟
		public bool pause =false;		// 需要启动，还是暂停时钟
		public byte[] clock =new byte[22];	// 客户端自行解释
		public ushort[] reserve =new ushort[8];	// 保留字段

		/// <summary>
		/// timerid is taken as ushort here but stored in a uint field, so a packet built here holds
		/// ids up to 65535, while an unpacked one may hold larger values.
		/// </summary>
		public sSetTimerGD(
			byte seat =0,		// 我的，是设置客户端,其他都是广播 (对应0~5位置） 
			ushort timerid =0,		// 计时器ID 参考SN_Timer
			uint second =0,			// 计时总长度 ms
			bool useui =false,		// 是否显示时钟
			bool pause =false,		// 需要启动，还是暂停时钟
			byte[] clock =null,	// 客户端自行解释
			ushort[] reserve =null	// 保留字段
		)
		{
			this.seat = seat;
			this.timerid = timerid;
			this.second = second;
			this.useui = useui;
			this.pause = pause;
			// Copies into the preallocated 22- and 8-element arrays. A shorter source leaves the
			// remaining elements zero, and a longer one makes Array.CopyTo throw.
			if (clock != null) clock.CopyTo(this.clock,0);
			if (reserve != null) reserve.CopyTo(this.reserve,0);
		}

		protected override void packMsgBody()
		{
			this.packField(this.seat);
			this.packField(this.timerid);
			this.packField(this.second);
			this.packField(this.useui);
			this.packField(this.pause);
			this.packField(this.clock);
			this.packField(this.reserve);
		}

		protected override void unpackMsgBody()
		{
			this.unpackField(ref this.seat);
			this.unpackField(ref this.timerid);
			this.unpackField(ref this.second);
			this.unpackField(ref this.useui);
			this.unpackField(ref this.pause);
			// These arrays are passed without ref, so the calls fill the existing arrays instead
			// of replacing them.
			this.unpackField(this.clock);
			this.unpackField(this.reserve);
		}
	}
}
