/*
 * Holds one player's integer id, two repeated lists and sixteen optional nested messages as a
 * protobuf-net message, each member tied to a fixed field number from 1 to 19. The serializer
 * reads and writes through the public properties. The id and the message members start at 0 or
 * null and are left off the wire while they hold that value. The two lists are created once per
 * instance and filled in place during decoding. Fields in the input that match no member here go
 * to the extension store, so they can be written out again.
 */
namespace com.galvolor.plat.model.show
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowPlayer")]
	public partial class ShowPlayer : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// The serializer needs a parameterless constructor to create the instance before it fills
		/// members; a fresh object has id 0, every message member null and both lists empty.
		/// </summary>
		public ShowPlayer() {}
		
		private int _id = default(int);
		/// <summary>
		/// Field 1 is encoded as a plain varint, so 5 takes one byte while any negative id takes
		/// ten; because the DefaultValue is 0, an id of 0 is not written and reads back as 0.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// The list has no setter, so decoding appends into this same instance; callers change it
		/// with Add or Clear rather than replacing it, and a reused object keeps old entries unless
		/// it is cleared first.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _moduleId = new global::System.Collections.Generic.List<int>();
		/// <summary>
		/// This field is not packed, so each element goes out as its own tag-2 varint entry and
		/// element order is kept; duplicates are kept too.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, Name=@"moduleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> moduleId
		{
			get { return _moduleId; }
		}
  
		/// <summary>
		/// Null means absent: a null coord writes nothing for field 3, and a message without field
		/// 3 leaves this null, so readers must check for null before use.
		/// </summary>
		private com.hawk.model.Coord _coord = null;
		/// <summary>
		/// The field number, not the property name, identifies the value on the wire; renaming the
		/// property keeps encoded data readable, but changing 3 does not.
		/// </summary>
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"coord", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(com.hawk.model.Coord))]
		public com.hawk.model.Coord coord
		{
			get { return _coord; }
			set { _coord = value; }
		}
		private ShowBasic _basic = null;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"basic", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ShowBasic))]
		public ShowBasic basic
		{
			get { return _basic; }
			set { _basic = value; }
		}
		private ShowInfo _info = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ShowInfo))]
		public ShowInfo info
		{
			get { return _info; }
			set { _info = value; }
		}
		private ShowMall _mall = null;
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"mall", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ShowMall))]
		public ShowMall mall
		{
			get { return _mall; }
			set { _mall = value; }
		}
		private ShowBag _bag = null;
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"bag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ShowBag))]
		public ShowBag bag
		{
			get { return _bag; }
			set { _bag = value; }
		}
		private ShowMailbox _mailbox = null;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"mailbox", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ShowMailbox))]
		public ShowMailbox mailbox
		{
			get { return _mailbox; }
			set { _mailbox = value; }
		}
		private ShowFish _fish = null;
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"fish", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ShowFish))]
		public ShowFish fish
		{
			get { return _fish; }
			set { _fish = value; }
		}
		private ShowAwardPool _awardPool = null;
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"awardPool", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ShowAwardPool))]
		public ShowAwardPool awardPool
		{
			get { return _awardPool; }
			set { _awardPool = value; }
		}
		private ShowTasks _tasks = null;
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"tasks", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ShowTasks))]
		public ShowTasks tasks
		{
			get { return _tasks; }
			set { _tasks = value; }
		}
		private ShowSkills _skills = null;
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"skills", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ShowSkills))]
		public ShowSkills skills
		{
			get { return _skills; }
			set { _skills = value; }
		}
		private ShowCheckin _checkin = null;
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"checkin", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ShowCheckin))]
		public ShowCheckin checkin
		{
			get { return _checkin; }
			set { _checkin = value; }
		}
		private ShowLottery _lottery = null;
		[global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"lottery", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ShowLottery))]
		public ShowLottery lottery
		{
			get { return _lottery; }
			set { _lottery = value; }
		}
		private ShowGuide _guide = null;
		[global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"guide", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ShowGuide))]
		public ShowGuide guide
		{
			get { return _guide; }
			set { _guide = value; }
		}
		/// <summary>
		/// Same append-in-place rule as moduleId: each ShowItem is written as a separate
		/// length-delimited entry with tag 16, in list order.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ShowItem> _moduleState = new global::System.Collections.Generic.List<ShowItem>();
		[global::ProtoBuf.ProtoMember(16, Name=@"moduleState", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ShowItem> moduleState
		{
			get { return _moduleState; }
		}
  
		/// <summary>
		/// Field numbers continue at 17 after the list; any new member needs a number not used in 1
		/// to 19.
		/// </summary>
		private ShowLamp _lamp = null;
		[global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"lamp", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ShowLamp))]
		public ShowLamp lamp
		{
			get { return _lamp; }
			set { _lamp = value; }
		}
		private ShowLoginAward _loginAward = null;
		[global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"loginAward", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ShowLoginAward))]
		public ShowLoginAward loginAward
		{
			get { return _loginAward; }
			set { _loginAward = value; }
		}
		private ShowGflower _gflower = null;
		[global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"gflower", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(ShowGflower))]
		public ShowGflower gflower
		{
			get { return _gflower; }
			set { _gflower = value; }
		}
		/// <summary>
		/// Created only when the serializer or a caller asks for it, so messages with no unknown
		/// fields keep this null.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// With createIfMissing false this can return null; with true it allocates and stores the
		/// store in extensionObject for later calls.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
