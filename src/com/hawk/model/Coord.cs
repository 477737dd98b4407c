/*
 * Defines the protobuf-net contract for a pair of ints, x in field 1 and y in field 2. Both start
 * at 0 and are not written while 0, so a Coord at (0, 0) serializes as an empty message. Unknown
 * fields are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.hawk.model
{
	/// <summary>
	/// A seat or grid position.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Coord")]
	public class Coord : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public Coord() {}

		private int _x = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="x", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int x
		{
			get { return _x; }
			set { _x = value; }
		}
		private int _y = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="y", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int y
		{
			get { return _y; }
			set { _y = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

}
