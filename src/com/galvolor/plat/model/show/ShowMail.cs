/*
 * Holds one mail entry as a protobuf-net message: scalar fields under tags 1 to 11 are written
 * only when they differ from their declared defaults, and the two lists, param and item, are
 * written as repeated fields with one entry per element in list order. Reading creates the object,
 * then fills each property whose tag appears in the input, and absent tags leave the field
 * initializers in place. Tags not declared here are kept in the extension object, so reading and
 * writing again keeps them.
 */
namespace com.galvolor.plat.model.show
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowMail")]
	public partial class ShowMail : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// protobuf-net uses this parameterless constructor to create the instance before assigning
		/// the members it reads from the input.
		/// </summary>
		public ShowMail() {}
		
		/// <summary>
		/// The initializer must equal the DefaultValue on the property, because a 0 is never
		/// written and a missing tag 1 leaves this initializer as the read value. TwosComplement is
		/// a plain varint, so 300 goes out as two bytes after the key, and any negative value takes
		/// ten.
		/// </summary>
		private long _createTime = default(long);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long createTime
		{
			get { return _createTime; }
			set { _createTime = value; }
		}
		/// <summary>
		/// With no setter, reading appends the decoded strings to this existing list, so reading
		/// into an instance that already holds entries adds to them instead of replacing them.
		/// </summary>
		private readonly global::System.Collections.Generic.List<string> _param = new global::System.Collections.Generic.List<string>();
		[global::ProtoBuf.ProtoMember(2, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<string> param
		{
			get { return _param; }
		}
	
		private bool _isCanRecv = default(bool);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"isCanRecv", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isCanRecv
		{
			get { return _isCanRecv; }
			set { _isCanRecv = value; }
		}
		private int _tmplId = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tmplId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int tmplId
		{
			get { return _tmplId; }
			set { _tmplId = value; }
		}
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private long _titleTime = default(long);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"titleTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long titleTime
		{
			get { return _titleTime; }
			set { _titleTime = value; }
		}
		/// <summary>
		/// A null assigned here is skipped on write, so the reader sees the "" initializer instead
		/// of null.
		/// </summary>
		private string _sender = "";
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"sender", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string sender
		{
			get { return _sender; }
			set { _sender = value; }
		}
		/// <summary>
		/// Each ShowItem is written under tag 8 as its own length-prefixed sub-message.
		/// </summary>
		private readonly global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowItem> _item = new global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowItem>();
		[global::ProtoBuf.ProtoMember(8, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowItem> item
		{
			get { return _item; }
		}
	
		private string _exchangeCode = "";
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"exchangeCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string exchangeCode
		{
			get { return _exchangeCode; }
			set { _exchangeCode = value; }
		}
		private string _title = "";
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}
		private string _newContent = "";
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"newContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string newContent
		{
			get { return _newContent; }
			set { _newContent = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// protobuf-net calls this for fields with unknown tags; with createIfMissing true it
		/// creates the store lazily in extensionObject, and otherwise it may return null.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
