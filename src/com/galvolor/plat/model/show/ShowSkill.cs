/*
 * Describes one skill use: a skill id, a sender id, and a repeated list of ShowSkillEffect
 * entries. ShowSkillEffect also has its own skillId field, and nothing in either class keeps the
 * two values in step.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.galvolor.plat.model.show {
	[ProtoContract(Name="ShowSkill")]
	[System.Serializable]
	public class ShowSkill : IExtensible {
		private IExtension extensionObject;
		
		private int _skillId = 0;
		[ProtoMember(1, IsRequired = false, Name="skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int skillId {
			get { return _skillId; }
			set { _skillId = value; }
		}
		private int _senderId = 0;
		[ProtoMember(2, IsRequired = false, Name="senderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int senderId {
			get { return _senderId; }
			set { _senderId = value; }
		}
		/// <summary>
		/// Read-only and created once; each effect decoded from tag 3 is added to this same list,
		/// and an empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::com.galvolor.plat.model.show.ShowSkillEffect> _effect = new global::System.Collections.Generic.List<global::com.galvolor.plat.model.show.ShowSkillEffect>();
		[ProtoMember(3, Name="effect", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::com.galvolor.plat.model.show.ShowSkillEffect> effect {
			get { return _effect; }
		}
  		IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
