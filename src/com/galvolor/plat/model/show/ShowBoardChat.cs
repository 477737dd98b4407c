/*
 * Describes one chat entry as a protobuf-net message with six fields under tags 1 to 6: playerId,
 * photo, vipLv, nickname, chat and id. ShowBoard collects these in its own chat list.
 */
using System;
using ProtoBuf;

namespace com.galvolor.plat.model.show
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ShowBoardChat")]
	public class ShowBoardChat : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public ShowBoardChat() {}
		
		/// <summary>
		/// playerId and id are separate tags, 1 and 6, so an entry can carry both. Nothing here
		/// checks either one for uniqueness.
		/// </summary>
		private int _playerId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		/// <summary>
		/// photo is passed as an opaque string that this class neither loads nor validates.
		/// </summary>
		private string _photo = "";
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="photo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string photo
		{
			get { return _photo; }
			set { _photo = value; }
		}
		private int _vipLv = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vipLv
		{
			get { return _vipLv; }
			set { _vipLv = value; }
		}
		private string _nickname = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nickname
		{
			get { return _nickname; }
			set { _nickname = value; }
		}
		/// <summary>
		/// This chat is a single string under tag 5, while ShowBoard.chat with the same name is the
		/// list of these entries.
		/// </summary>
		private string _chat = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="chat", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string chat
		{
			get { return _chat; }
			set { _chat = value; }
		}
		/// <summary>
		/// protobuf-net writes fields in tag order, not declaration order. Moving these
		/// declarations therefore does not change the bytes.
		/// </summary>
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
