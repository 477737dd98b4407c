/*
 * Defines the protobuf-net contract for a notification: an int style, a nested CommonData param, a
 * repeated info string list and a text string, in fields 1 to 4. param starts null and is written
 * only when set, so readers must allow for a missing param. info is a read-only list that is never
 * null, and a style of 0 or an empty text is not written. Unknown fields are kept in the extension
 * object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.hawk.model
{
	/// <summary>
	/// A notification or tip: template id (-1 for plain text), redirect argument, template arguments and text.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="Notify")]
	public class Notify : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public Notify() {}

		private int _style = default(int);
		/// <summary>
		/// Under TwosComplement a negative style such as -1 is written as a ten-byte varint.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="style", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int style
		{
			get { return _style; }
			set { _style = value; }
		}
		private CommonData _param = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="param", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(CommonData))]
		public CommonData param
		{
			get { return _param; }
			set { _param = value; }
		}
		private readonly List<string> _info = new List<string>();
		[global::ProtoBuf.ProtoMember(3, Name="info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> info
		{
			get { return _info; }
		}
		private string _text = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="text", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string text
		{
			get { return _text; }
			set { _text = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

}
