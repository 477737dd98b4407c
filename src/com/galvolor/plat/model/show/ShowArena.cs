/*
 * Holds an arena's rooms, its WorkState and an int id as a protobuf-net message. Rooms go out as
 * repeated tag 1, state as a varint enum under tag 2, and id under tag 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using com.hawk.model.enums;

namespace com.galvolor.plat.model.show
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ShowArena")]
	public class ShowArena : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public ShowArena() {}
		
		/// <summary>
		/// Each room is written as its own nested tag-1 entry in list order. An empty list writes
		/// nothing and decodes back to an empty list, not null.
		/// </summary>
		private readonly List<com.galvolor.plat.model.show.ShowRoom> _room = new List<com.galvolor.plat.model.show.ShowRoom>();
		[global::ProtoBuf.ProtoMember(1, Name="room", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<com.galvolor.plat.model.show.ShowRoom> room
		{
			get { return _room; }
		}
	
		/// <summary>
		/// The initializer and the DefaultValue attribute both name WorkState.Repair and must stay
		/// equal. A state of Repair is not written, and the reader falls back to the initializer,
		/// so a mismatch would decode a sent Repair as the initializer's value.
		/// </summary>
		private com.hawk.model.enums.WorkState _state = com.hawk.model.enums.WorkState.Repair;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(com.hawk.model.enums.WorkState.Repair)]
		public com.hawk.model.enums.WorkState state
		{
			get { return _state; }
			set { _state = value; }
		}
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
