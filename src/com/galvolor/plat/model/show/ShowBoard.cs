/*
 * Wraps a list of ShowBoardChat entries as a protobuf-net message whose only field is the repeated
 * tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.galvolor.plat.model.show
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ShowBoard")]
	public class ShowBoard : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public ShowBoard() {}
		
		/// <summary>
		/// Entries keep their list order on the wire. Decoding appends to this list, which is
		/// created with the object and is not replaced.
		/// </summary>
		private readonly List<com.galvolor.plat.model.show.ShowBoardChat> _chat = new List<com.galvolor.plat.model.show.ShowBoardChat>();
		[global::ProtoBuf.ProtoMember(1, Name="chat", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<com.galvolor.plat.model.show.ShowBoardChat> chat
		{
			get { return _chat; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
