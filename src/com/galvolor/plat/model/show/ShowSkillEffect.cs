/*
 * Describes one effect of a skill on a target: an effect id, the target actor id, an optional
 * nested ShowAttrib, an action number, and a skill id. All five are optional protobuf-net fields.
 */
using System;
using ProtoBuf;

namespace com.galvolor.plat.model.show {
	[ProtoContract(Name="ShowSkillEffect")]
	[System.Serializable]
	public class ShowSkillEffect : IExtensible {
		private IExtension extensionObject;
		
		private int _id = 0;
		[ProtoMember(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int id {
			get { return _id; }
			set { _id = value; }
		}
		private int _objActorId = 0;
		[ProtoMember(2, IsRequired = false, Name="objActorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int objActorId {
			get { return _objActorId; }
			set { _objActorId = value; }
		}
		/// <summary>
		/// Typed ShowAttrib, not ShowSkillAttrib; it is null when tag 3 is absent, so readers must
		/// check for null.
		/// </summary>
		private global::com.galvolor.plat.model.show.ShowAttrib _attribChange = null;
		[ProtoMember(3, IsRequired = false, Name="attribChange", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public global::com.galvolor.plat.model.show.ShowAttrib attribChange {
			get { return _attribChange; }
			set { _attribChange = value; }
		}
		/// <summary>
		/// Stored as a plain int, unlike the enum-typed fields of the other messages, so values
		/// outside any expected set pass through decoding unchanged.
		/// </summary>
		private int _action = 0;
		[ProtoMember(4, IsRequired = false, Name="action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int action {
			get { return _action; }
			set { _action = value; }
		}
		private int _skillId = 0;
		[ProtoMember(5, IsRequired = false, Name="skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int skillId {
			get { return _skillId; }
			set { _skillId = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
