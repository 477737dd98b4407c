/*
 * Carries mall-related values as a protobuf-net message: ints, longs and bools under tags 1 to 12,
 * three repeated fields and one nested ShowItem. Every tag is below 16, so each field key fits in
 * one byte; tag 6 as a varint, for example, gives (6 << 3) | 0 = 48. Scalars equal to 0 or false
 * and a null weekCard are left out of the output, and absent tags on reading leave those defaults
 * in place.
 */
namespace com.galvolor.plat.model.show
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowMall")]
	public partial class ShowMall : global::ProtoBuf.IExtensible
	{
		public ShowMall() {}
		
		/// <summary>
		/// vip and vipExp are separate fields; nothing here links one to the other or bounds
		/// either.
		/// </summary>
		private int _vip = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vip
		{
			get { return _vip; }
			set { _vip = value; }
		}
		private int _vipExp = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"vipExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vipExp
		{
			get { return _vipExp; }
			set { _vipExp = value; }
		}
		/// <summary>
		/// Stored as a long in varint form: a value below 128 takes one byte after the key, and a
		/// negative value takes ten.
		/// </summary>
		private long _monthCardLastTime = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"monthCardLastTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long monthCardLastTime
		{
			get { return _monthCardLastTime; }
			set { _monthCardLastTime = value; }
		}
		private bool _isFirstPay = default(bool);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isFirstPay", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isFirstPay
		{
			get { return _isFirstPay; }
			set { _isFirstPay = value; }
		}
		/// <summary>
		/// remain and buyTimes share the ShowItem type but use distinct tags, 5 and 10, so entries
		/// never move between them on the wire.
		/// </summary>
		private readonly global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowItem> _remain = new global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowItem>();
		[global::ProtoBuf.ProtoMember(5, Name=@"remain", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowItem> remain
		{
			get { return _remain; }
		}
	
		private int _blessBagLv = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"blessBagLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int blessBagLv
		{
			get { return _blessBagLv; }
			set { _blessBagLv = value; }
		}
		private int _blessBagRemain = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"blessBagRemain", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int blessBagRemain
		{
			get { return _blessBagRemain; }
			set { _blessBagRemain = value; }
		}
		/// <summary>
		/// This field is not marked packed, so each id is written with its own key byte followed by
		/// its varint, and three ids cost at least six bytes.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _remainGuideGiftId = new global::System.Collections.Generic.List<int>();
		[global::ProtoBuf.ProtoMember(8, Name=@"remainGuideGiftId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> remainGuideGiftId
		{
			get { return _remainGuideGiftId; }
		}
	
		/// <summary>
		/// isFirstGiftBay is a flag separate from isFirstPay at tag 4, and each is written only
		/// when true.
		/// </summary>
		private bool _isFirstGiftBay = default(bool);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"isFirstGiftBay", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isFirstGiftBay
		{
			get { return _isFirstGiftBay; }
			set { _isFirstGiftBay = value; }
		}
		private readonly global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowItem> _buyTimes = new global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowItem>();
		[global::ProtoBuf.ProtoMember(10, Name=@"buyTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowItem> buyTimes
		{
			get { return _buyTimes; }
		}
	
		/// <summary>
		/// This is null by default and then omitted, but an empty non-null ShowItem is still
		/// written as a zero-length sub-message, so the reader gets an object rather than null.
		/// </summary>
		private com.galvolor.plat.model.show.ShowItem _weekCard = default(com.galvolor.plat.model.show.ShowItem);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"weekCard", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(com.galvolor.plat.model.show.ShowItem))]
		public com.galvolor.plat.model.show.ShowItem weekCard
		{
			get { return _weekCard; }
			set { _weekCard = value; }
		}
		private bool _supremeCardRecv = default(bool);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"supremeCardRecv", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool supremeCardRecv
		{
			get { return _supremeCardRecv; }
			set { _supremeCardRecv = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Fields with tags outside 1 to 12 are stored in extensionObject, which is created only
		/// when first needed.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
