/*
 * Carries one page of a ranking: a rank type and a day value, the ordered ShowRankPlayer rows, an
 * optional row for the requesting player, and an award string. All five members are optional
 * protobuf-net fields identified by their tags.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.galvolor.plat.model.show {
	[ProtoContract(Name="ShowRankPlayerList")]
	[System.Serializable]
	public class ShowRankPlayerList : IExtensible {
		private IExtension extensionObject;
		
		private int _rankType = 0;
		[ProtoMember(1, IsRequired = false, Name="rankType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int rankType {
			get { return _rankType; }
			set { _rankType = value; }
		}
		private int _monthDay = 0;
		[ProtoMember(2, IsRequired = false, Name="monthDay", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int monthDay {
			get { return _monthDay; }
			set { _monthDay = value; }
		}
		/// <summary>
		/// The list has no setter and is created once, so the deserializer adds items into it.
		/// Deserializing into an object that already holds rows appends the new rows after them,
		/// and duplicates are not removed.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::com.galvolor.plat.model.show.ShowRankPlayer> _rank = new global::System.Collections.Generic.List<global::com.galvolor.plat.model.show.ShowRankPlayer>();
		[ProtoMember(3, Name="rank", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::com.galvolor.plat.model.show.ShowRankPlayer> rank {
			get { return _rank; }
		}
  
		/// <summary>
		/// A nested message; when tag 4 is absent the property stays null, so readers must check
		/// for null before use.
		/// </summary>
		private global::com.galvolor.plat.model.show.ShowRankPlayer _oneselfRank = null;
		[ProtoMember(4, IsRequired = false, Name="oneselfRank", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::com.galvolor.plat.model.show.ShowRankPlayer oneselfRank {
			get { return _oneselfRank; }
			set { _oneselfRank = value; }
		}
		/// <summary>
		/// Uses the same name as ShowRankPlayer.rankAward but tag 5 here, because tags only need to
		/// be unique within one message.
		/// </summary>
		private string _rankAward = "";
		[ProtoMember(5, IsRequired = false, Name="rankAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string rankAward {
			get { return _rankAward; }
			set { _rankAward = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
