/*
 * Describes a room: an id, a repeated list of ShowActor entries, a player count, a RoomState, and
 * a group id. All are optional protobuf-net fields. The playerNum value is set on its own and is
 * not worked out from actor.Count, so the two can disagree.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.galvolor.plat.model.show {
	[ProtoContract(Name="ShowRoom")]
	[System.Serializable]
	public class ShowRoom : IExtensible {
		private IExtension extensionObject;
		
		private int _id = 0;
		[ProtoMember(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int id {
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// There is no setter, so the deserializer fills this same list, and reading into a reused
		/// room appends actors to those already present.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::com.galvolor.plat.model.show.ShowActor> _actor = new global::System.Collections.Generic.List<global::com.galvolor.plat.model.show.ShowActor>();
		[ProtoMember(2, Name="actor", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::com.galvolor.plat.model.show.ShowActor> actor {
			get { return _actor; }
		}
  
		private int _playerNum = 0;
		[ProtoMember(3, IsRequired = false, Name="playerNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int playerNum {
			get { return _playerNum; }
			set { _playerNum = value; }
		}
		/// <summary>
		/// Written as the varint of the enum's underlying number. A RoomWait state equals the
		/// default and is not written at all, so the initializer and DefaultValue must stay the
		/// same member.
		/// </summary>
		private com.galvolor.plat.model.enums.RoomState _state = com.galvolor.plat.model.enums.RoomState.RoomWait;
		[ProtoMember(4, IsRequired = false, Name="state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(com.galvolor.plat.model.enums.RoomState.RoomWait)]
		public com.galvolor.plat.model.enums.RoomState state {
			get { return _state; }
			set { _state = value; }
		}
		private int _groupId = 0;
		[ProtoMember(5, IsRequired = false, Name="groupId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int groupId {
			get { return _groupId; }
			set { _groupId = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
