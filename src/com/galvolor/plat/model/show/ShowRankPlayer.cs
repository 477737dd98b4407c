/*
 * Defines one row of a ranking as a protobuf-net message of twelve optional tagged fields, with
 * ten numeric fields and two strings. Each field keeps a plain private value behind a get/set
 * property. The tag number in each ProtoMember attribute is what identifies the field on the wire,
 * so renaming a property is harmless but changing or reusing a tag breaks existing data. Any field
 * whose value equals its declared DefaultValue is not written, so a reader gets the initializer
 * value back instead. ShowRankPlayerList carries these rows and also embeds one on its own.
 */
using System;
using ProtoBuf;

namespace com.galvolor.plat.model.show {
	[ProtoContract(Name="ShowRankPlayer")]
	[System.Serializable]
	public class ShowRankPlayer : IExtensible {
		/// <summary>
		/// Holds fields read from the wire that this class has no member for, so they can be
		/// written out again on re-serialization instead of being dropped.
		/// </summary>
		private IExtension extensionObject;
		
		private int _id = 0;
		/// <summary>
		/// TwosComplement writes a plain varint: 5 takes one byte, but any negative value such as
		/// -1 takes ten. The initializer 0 and DefaultValue(0) must stay equal, or a skipped
		/// default would come back as a different value.
		/// </summary>
		[ProtoMember(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int id {
			get { return _id; }
			set { _id = value; }
		}
		private int _photo = 0;
		[ProtoMember(2, IsRequired = false, Name="photo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int photo {
			get { return _photo; }
			set { _photo = value; }
		}
		/// <summary>
		/// A null name is not written, so after a round trip the reader sees the empty-string
		/// initializer and not null.
		/// </summary>
		private string _name = "";
		[ProtoMember(3, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name {
			get { return _name; }
			set { _name = value; }
		}
		private int _lv = 0;
		[ProtoMember(4, IsRequired = false, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int lv {
			get { return _lv; }
			set { _lv = value; }
		}
		private int _vipLv = 0;
		[ProtoMember(5, IsRequired = false, Name="vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int vipLv {
			get { return _vipLv; }
			set { _vipLv = value; }
		}
		/// <summary>
		/// Declared long, unlike the int level fields, so values above 2,147,483,647 still fit.
		/// </summary>
		private long _exp = 0L;
		[ProtoMember(6, IsRequired = false, Name="exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long exp {
			get { return _exp; }
			set { _exp = value; }
		}
		private long _gameMoney = 0L;
		[ProtoMember(7, IsRequired = false, Name="gameMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long gameMoney {
			get { return _gameMoney; }
			set { _gameMoney = value; }
		}
		private long _score = 0L;
		[ProtoMember(8, IsRequired = false, Name="score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long score {
			get { return _score; }
			set { _score = value; }
		}
		private int _weekRange = 0;
		[ProtoMember(9, IsRequired = false, Name="weekRange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int weekRange {
			get { return _weekRange; }
			set { _weekRange = value; }
		}
		private int _title = 0;
		[ProtoMember(10, IsRequired = false, Name="title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int title {
			get { return _title; }
			set { _title = value; }
		}
		/// <summary>
		/// Carried inside each row as well as through the list's separate oneselfRank entry.
		/// </summary>
		private int _oneselfRanking = 0;
		[ProtoMember(11, IsRequired = false, Name="oneselfRanking", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int oneselfRanking {
			get { return _oneselfRanking; }
			set { _oneselfRanking = value; }
		}
		private string _rankAward = "";
		[ProtoMember(12, IsRequired = false, Name="rankAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string rankAward {
			get { return _rankAward; }
			set { _rankAward = value; }
		}
		/// <summary>
		/// Creates the extension store only when asked with createIfMissing true, and keeps it in
		/// extensionObject for later calls.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
