/*
 * Describes one send event: a sender id, an action number, a repeated list of ShowBullet entries,
 * and a helper id. The scalar fields are optional and left out at zero, and the bullet list is
 * written element by element under tag 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.galvolor.plat.model.show {
	[ProtoContract(Name="ShowSend")]
	[System.Serializable]
	public class ShowSend : IExtensible {
		private IExtension extensionObject;
		
		private int _senderId = 0;
		[ProtoMember(1, IsRequired = false, Name="senderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int senderId {
			get { return _senderId; }
			set { _senderId = value; }
		}
		private int _action = 0;
		[ProtoMember(2, IsRequired = false, Name="action", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int action {
			get { return _action; }
			set { _action = value; }
		}
		/// <summary>
		/// No setter; the deserializer adds into this list, so reuse of an instance appends bullets
		/// instead of replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::com.galvolor.plat.model.show.ShowBullet> _bullet = new global::System.Collections.Generic.List<global::com.galvolor.plat.model.show.ShowBullet>();
		[ProtoMember(3, Name="bullet", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::com.galvolor.plat.model.show.ShowBullet> bullet {
			get { return _bullet; }
		}
  
		/// <summary>
		/// A zero helperId is not written and reads back as 0, so zero cannot be told apart from an
		/// absent value.
		/// </summary>
		private int _helperId = 0;
		[ProtoMember(4, IsRequired = false, Name="helperId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int helperId {
			get { return _helperId; }
			set { _helperId = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
