/*
 * Groups six fields into one protobuf-net message under tags 1 to 6: a list of ShowBet entries, a
 * list of ShowResume winMost entries, a type, a winPlayerNum, a pool and a poolOpenMoney. Each
 * ShowBet brings its own card list and playerBet items. Decoding a ShowCard therefore builds the
 * whole nested tree in one pass.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.galvolor.plat.model.show
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ShowCard")]
	public class ShowCard : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public ShowCard() {}
		
		/// <summary>
		/// Each ShowBet is written as a nested tag-1 message in list order. An empty list writes
		/// nothing.
		/// </summary>
		private readonly List<com.galvolor.plat.model.show.ShowBet> _bet = new List<com.galvolor.plat.model.show.ShowBet>();
		[global::ProtoBuf.ProtoMember(1, Name="bet", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<com.galvolor.plat.model.show.ShowBet> bet
		{
			get { return _bet; }
		}
	
		private readonly List<com.galvolor.plat.model.show.ShowResume> _winMost = new List<com.galvolor.plat.model.show.ShowResume>();
		[global::ProtoBuf.ProtoMember(2, Name="winMost", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<com.galvolor.plat.model.show.ShowResume> winMost
		{
			get { return _winMost; }
		}
	
		/// <summary>
		/// type is a bare int. Nothing here relates it to the cardType carried by each ShowBet.
		/// </summary>
		private int _type = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// winPlayerNum is stored on its own and is not derived from the bets' isWin flags. The two
		/// can disagree if a sender sets them apart.
		/// </summary>
		private int _winPlayerNum = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="winPlayerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int winPlayerNum
		{
			get { return _winPlayerNum; }
			set { _winPlayerNum = value; }
		}
		private long _pool = default(long);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="pool", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long pool
		{
			get { return _pool; }
			set { _pool = value; }
		}
		/// <summary>
		/// Like pool, this is a long with 0 as default, so a zero amount is left out of the
		/// encoding.
		/// </summary>
		private long _poolOpenMoney = default(long);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="poolOpenMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long poolOpenMoney
		{
			get { return _poolOpenMoney; }
			set { _poolOpenMoney = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
