/*
 * Holds one payment record with the same tags as ShowPay, 1 to 8, except tag 4, which carries
 * goodsName as a string in place of a numeric goods id. Scalars equal to 0 and empty strings are
 * not written, so a record with only id = 7 set encodes as the two bytes 8, 7. Unknown tags read
 * from input are kept in the extension object and written back out.
 */
namespace com.galvolor.plat.model.show
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowPayRecord")]
	public partial class ShowPayRecord : global::ProtoBuf.IExtensible
	{
		public ShowPayRecord() {}
		
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _playerId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		/// <summary>
		/// amound is a signed int in varint form: 250 encodes as the two bytes 250 and 1 after the
		/// key byte 24.
		/// </summary>
		private int _amound = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"amound", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int amound
		{
			get { return _amound; }
			set { _amound = value; }
		}
		/// <summary>
		/// A string of any length is allowed; the encoder prefixes it with its UTF-8 byte count, so
		/// non-ASCII names take more bytes than characters.
		/// </summary>
		private string _goodsName = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"goodsName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string goodsName
		{
			get { return _goodsName; }
			set { _goodsName = value; }
		}
		private string _payCode = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"payCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string payCode
		{
			get { return _payCode; }
			set { _payCode = value; }
		}
		private string _payTradeCode = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"payTradeCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string payTradeCode
		{
			get { return _payTradeCode; }
			set { _payTradeCode = value; }
		}
		private int _state = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		/// <summary>
		/// createTime is a long at tag 8 here, as in ShowPay, so this field stays compatible
		/// between the two types.
		/// </summary>
		private long _createTime = default(long);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"createTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long createTime
		{
			get { return _createTime; }
			set { _createTime = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
