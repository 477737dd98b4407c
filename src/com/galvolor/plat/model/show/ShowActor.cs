/*
 * Represents one actor as a protobuf-net message with three parts: an int id, an optional
 * ShowPlayer or ShowMonster under tags 2 and 3, and a repeated ShowAttrib list under tag 4. The
 * serializer matches properties by tag number, so tags cannot be renumbered without breaking data
 * that is already encoded.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.galvolor.plat.model.show
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ShowActor")]
	public class ShowActor : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public ShowActor() {}
		
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Null means absent. A null player writes nothing for tag 2, and a message with no tag 2
		/// leaves this null. This class does not stop player and monster from both being set.
		/// </summary>
		private com.galvolor.plat.model.show.ShowPlayer _player = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="player", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public com.galvolor.plat.model.show.ShowPlayer player
		{
			get { return _player; }
			set { _player = value; }
		}
		private com.galvolor.plat.model.show.ShowMonster _monster = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public com.galvolor.plat.model.show.ShowMonster monster
		{
			get { return _monster; }
			set { _monster = value; }
		}
		/// <summary>
		/// There is no setter. Decoding appends each incoming tag-4 entry to this existing list, so
		/// decoding into an object that already holds entries keeps the old ones.
		/// </summary>
		private readonly List<com.galvolor.plat.model.show.ShowAttrib> _attrib = new List<com.galvolor.plat.model.show.ShowAttrib>();
		[global::ProtoBuf.ProtoMember(4, Name="attrib", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<com.galvolor.plat.model.show.ShowAttrib> attrib
		{
			get { return _attrib; }
		}
		/// <summary>
		/// When createIfMissing is true, this creates the extension store on first use; otherwise
		/// it may return null. The store keeps tags this class does not declare, so an object that
		/// is decoded and then encoded again writes them back.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
