/*
 * Describes one attribute change tied to a skill: an AttribType, a skill id, and two long values,
 * changeValue and newValue. All four are optional protobuf-net fields. The class does not compute
 * or check newValue from changeValue, so a sender must fill both consistently.
 */
using System;
using ProtoBuf;

namespace com.galvolor.plat.model.show {
	[ProtoContract(Name="ShowSkillAttrib")]
	[System.Serializable]
	public class ShowSkillAttrib : IExtensible {
		private IExtension extensionObject;
		
		/// <summary>
		/// The default is AttribType.Hp, so an Hp entry is not written and a reader cannot tell it
		/// from an unset type.
		/// </summary>
		private com.galvolor.plat.model.enums.AttribType _type = com.galvolor.plat.model.enums.AttribType.Hp;
		[ProtoMember(1, IsRequired = false, Name="type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(com.galvolor.plat.model.enums.AttribType.Hp)]
		public com.galvolor.plat.model.enums.AttribType type {
			get { return _type; }
			set { _type = value; }
		}
		private int _skillId = 0;
		[ProtoMember(2, IsRequired = false, Name="skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int skillId {
			get { return _skillId; }
			set { _skillId = value; }
		}
		/// <summary>
		/// Written as a plain varint, so a negative change costs ten bytes.
		/// </summary>
		private long _changeValue = 0L;
		[ProtoMember(3, IsRequired = false, Name="changeValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long changeValue {
			get { return _changeValue; }
			set { _changeValue = value; }
		}
		private long _newValue = 0L;
		[ProtoMember(4, IsRequired = false, Name="newValue", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long newValue {
			get { return _newValue; }
			set { _newValue = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
