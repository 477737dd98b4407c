/*
 * Holds one payment entry as a protobuf-net message with six ints or longs and two strings under
 * tags 1 to 8. Numbers are varints left out when 0, and strings are UTF-8 with a length prefix,
 * left out when empty. The field layout matches ShowPayRecord except at tag 4, which is the int
 * goodsId here and the string goodsName there.
 */
namespace com.galvolor.plat.model.show
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowPay")]
	public partial class ShowPay : global::ProtoBuf.IExtensible
	{
		public ShowPay() {}
		
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// playerId is an int, so it cannot hold an id above 2147483647.
		/// </summary>
		private int _playerId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int playerId
		{
			get { return _playerId; }
			set { _playerId = value; }
		}
		private int _amound = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"amound", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int amound
		{
			get { return _amound; }
			set { _amound = value; }
		}
		/// <summary>
		/// This is written with wire type 0, key (4 &lt;&lt; 3) | 0 = 32, while ShowPayRecord
		/// writes tag 4 with wire type 2, key 34, so the two types are not interchangeable on this
		/// field.
		/// </summary>
		private int _goodsId = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"goodsId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int goodsId
		{
			get { return _goodsId; }
			set { _goodsId = value; }
		}
		private string _payCode = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"payCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string payCode
		{
			get { return _payCode; }
			set { _payCode = value; }
		}
		/// <summary>
		/// payCode and payTradeCode are separate strings; a null set on either is not written and
		/// reads back as the "" initializer.
		/// </summary>
		private string _payTradeCode = "";
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"payTradeCode", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string payTradeCode
		{
			get { return _payTradeCode; }
			set { _payTradeCode = value; }
		}
		/// <summary>
		/// state is a bare int; the class gives its values no meaning or range, and 0 is never
		/// written.
		/// </summary>
		private int _state = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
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
