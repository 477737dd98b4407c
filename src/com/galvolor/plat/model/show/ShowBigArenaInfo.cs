/*
 * Gathers an arena's ranking data into one protobuf-net message under tags 1 through 10. The
 * fields are arenaId, todayScore, todayRank, weekScore, a weekBestPlayer, a ranks list, rankTime,
 * replayRealMoney, replayAddBattlePercent and weekRankAward. weekBestPlayer and the ranks entries
 * share the ShowRankPlayer type but are encoded separately. After decoding, the same player
 * showing up in both gives two distinct objects with no link between them.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.galvolor.plat.model.show
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ShowBigArenaInfo")]
	public class ShowBigArenaInfo : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public ShowBigArenaInfo() {}
		
		private int _arenaId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="arenaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int arenaId
		{
			get { return _arenaId; }
			set { _arenaId = value; }
		}
		private long _todayScore = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="todayScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long todayScore
		{
			get { return _todayScore; }
			set { _todayScore = value; }
		}
		/// <summary>
		/// todayRank is a long whose default is zero. A rank of 0 and a missing rank decode alike.
		/// </summary>
		private long _todayRank = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="todayRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long todayRank
		{
			get { return _todayRank; }
			set { _todayRank = value; }
		}
		private long _weekScore = default(long);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="weekScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long weekScore
		{
			get { return _weekScore; }
			set { _weekScore = value; }
		}
		/// <summary>
		/// A null value leaves tag 5 out. A message without tag 5 decodes with this null, so
		/// readers must check before use.
		/// </summary>
		private com.galvolor.plat.model.show.ShowRankPlayer _weekBestPlayer = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="weekBestPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public com.galvolor.plat.model.show.ShowRankPlayer weekBestPlayer
		{
			get { return _weekBestPlayer; }
			set { _weekBestPlayer = value; }
		}
		/// <summary>
		/// The ranks list keeps the order it was encoded in. This class neither sorts it nor checks
		/// it against weekBestPlayer.
		/// </summary>
		private readonly List<com.galvolor.plat.model.show.ShowRankPlayer> _ranks = new List<com.galvolor.plat.model.show.ShowRankPlayer>();
		[global::ProtoBuf.ProtoMember(6, Name="ranks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<com.galvolor.plat.model.show.ShowRankPlayer> ranks
		{
			get { return _ranks; }
		}
	
		/// <summary>
		/// rankTime is a bare long with no unit fixed here, and it is passed through as set.
		/// </summary>
		private long _rankTime = default(long);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="rankTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long rankTime
		{
			get { return _rankTime; }
			set { _rankTime = value; }
		}
		private int _replayRealMoney = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name="replayRealMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int replayRealMoney
		{
			get { return _replayRealMoney; }
			set { _replayRealMoney = value; }
		}
		/// <summary>
		/// Being an int, this field cannot carry a fraction. A value of 15 is sent as the varint
		/// 15.
		/// </summary>
		private int _replayAddBattlePercent = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name="replayAddBattlePercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int replayAddBattlePercent
		{
			get { return _replayAddBattlePercent; }
			set { _replayAddBattlePercent = value; }
		}
		/// <summary>
		/// This class does not parse this string. An empty value equals the default and is not
		/// written.
		/// </summary>
		private string _weekRankAward = "";
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="weekRankAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string weekRankAward
		{
			get { return _weekRankAward; }
			set { _weekRankAward = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
