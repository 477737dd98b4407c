/*
 * Describes one entry of a resume list as five optional protobuf-net fields: an id, a nickname, a
 * vip number, a photo string, and two long amounts. Fields left at their defaults are not written,
 * and readers get the initializer values back. ShowResumeList carries these entries.
 */
using System;
using ProtoBuf;

namespace com.galvolor.plat.model.show {
	[ProtoContract(Name="ShowResume")]
	[System.Serializable]
	public class ShowResume : IExtensible {
		private IExtension extensionObject;
		
		private int _id = 0;
		[ProtoMember(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int id {
			get { return _id; }
			set { _id = value; }
		}
		private string _nickname = "";
		[ProtoMember(2, IsRequired = false, Name="nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string nickname {
			get { return _nickname; }
			set { _nickname = value; }
		}
		private int _vip = 0;
		[ProtoMember(3, IsRequired = false, Name="vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0)]
		public int vip {
			get { return _vip; }
			set { _vip = value; }
		}
		/// <summary>
		/// A string here, while ShowRankPlayer.photo is an int, so the two photo fields cannot be
		/// copied into each other directly.
		/// </summary>
		private string _photo = "";
		[ProtoMember(4, IsRequired = false, Name="photo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string photo {
			get { return _photo; }
			set { _photo = value; }
		}
		private long _money = 0L;
		[ProtoMember(5, IsRequired = false, Name="money", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long money {
			get { return _money; }
			set { _money = value; }
		}
		/// <summary>
		/// Written as a plain varint, so a negative profit costs ten bytes on the wire and a small
		/// positive one costs only a few.
		/// </summary>
		private long _profit = 0L;
		[ProtoMember(6, IsRequired = false, Name="profit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(0L)]
		public long profit {
			get { return _profit; }
			set { _profit = value; }
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
