/*
 * Carries one attribute entry as a protobuf-net message: an AttribType plus valueChange and
 * valueNew, both 64-bit. ShowActor holds a list of these.
 */
using System;
using ProtoBuf;
using com.galvolor.plat.model.enums;

namespace com.galvolor.plat.model.show
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ShowAttrib")]
	public class ShowAttrib : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public ShowAttrib() {}
		
		/// <summary>
		/// Hp is the default in both the initializer and the attribute. An entry of type Hp is
		/// therefore sent with no tag 1 at all and is read back as Hp because of this initializer.
		/// </summary>
		private com.galvolor.plat.model.enums.AttribType _type = com.galvolor.plat.model.enums.AttribType.Hp;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(com.galvolor.plat.model.enums.AttribType.Hp)]
		public com.galvolor.plat.model.enums.AttribType type
		{
			get { return _type; }
			set { _type = value; }
		}
		/// <summary>
		/// TwosComplement writes a long as a plain varint. A negative valueChange such as -5 takes
		/// ten bytes on the wire, while small positive values take one or two.
		/// </summary>
		private long _valueChange = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="valueChange", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long valueChange
		{
			get { return _valueChange; }
			set { _valueChange = value; }
		}
		private long _valueNew = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="valueNew", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long valueNew
		{
			get { return _valueNew; }
			set { _valueNew = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
