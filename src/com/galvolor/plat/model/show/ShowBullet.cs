/*
 * Carries an id and a dir as two int fields of a protobuf-net message, under tags 1 and 2.
 */
using System;
using ProtoBuf;

namespace com.galvolor.plat.model.show
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ShowBullet")]
	public class ShowBullet : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public ShowBullet() {}
		
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// dir is a signed int with no range check. Being TwosComplement, it is a plain varint: a
		/// negative value takes ten bytes, and 0 is not written at all.
		/// </summary>
		private int _dir = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="dir", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int dir
		{
			get { return _dir; }
			set { _dir = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
