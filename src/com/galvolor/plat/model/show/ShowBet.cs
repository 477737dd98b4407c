/*
 * Describes one bet entry as a protobuf-net message with six fields: a seat, a cardType, a list of
 * int card values, an isWin flag, a long betSum, and a list of ShowItem playerBet entries.
 * ShowCard holds a list of these under its bet field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.galvolor.plat.model.show
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ShowBet")]
	public class ShowBet : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public ShowBet() {}
		
		private int _seat = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="seat", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int seat
		{
			get { return _seat; }
			set { _seat = value; }
		}
		private int _cardType = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="cardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int cardType
		{
			get { return _cardType; }
			set { _cardType = value; }
		}
		/// <summary>
		/// There is no IsPacked, so each card value is written as its own tag-3 varint. List order
		/// is kept on the wire, and decoding appends to this list.
		/// </summary>
		private readonly List<int> _card = new List<int>();
		[global::ProtoBuf.ProtoMember(3, Name="card", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> card
		{
			get { return _card; }
		}
	
		/// <summary>
		/// False is the default and is omitted. A losing entry and one where the flag was never set
		/// decode the same way.
		/// </summary>
		private bool _isWin = default(bool);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="isWin", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isWin
		{
			get { return _isWin; }
			set { _isWin = value; }
		}
		private long _betSum = default(long);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="betSum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long betSum
		{
			get { return _betSum; }
			set { _betSum = value; }
		}
		/// <summary>
		/// Uses the same ShowItem type as ShowBag, with each element written as a nested message
		/// under tag 6.
		/// </summary>
		private readonly List<com.galvolor.plat.model.show.ShowItem> _playerBet = new List<com.galvolor.plat.model.show.ShowItem>();
		[global::ProtoBuf.ProtoMember(6, Name="playerBet", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<com.galvolor.plat.model.show.ShowItem> playerBet
		{
			get { return _playerBet; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
