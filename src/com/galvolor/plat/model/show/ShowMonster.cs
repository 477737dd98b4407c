/*
 * Describes one monster as a protobuf-net message with nine scalar fields, seven ints and two
 * longs, all varint-encoded under tags 1 to 9. Fields holding 0 are not written, so a freshly
 * constructed instance encodes as zero bytes and decodes back with every field 0. The class only
 * stores values and does not relate roadId, groupId or groupIndex to any other object.
 */
namespace com.galvolor.plat.model.show
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowMonster")]
	public partial class ShowMonster : global::ProtoBuf.IExtensible
	{
		public ShowMonster() {}
		
		/// <summary>
		/// The key for tag 1 as a varint is (1 &lt;&lt; 3) | 0 = 8, so id = 5 encodes as the two
		/// bytes 8, 5.
		/// </summary>
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _tmplId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"tmplId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int tmplId
		{
			get { return _tmplId; }
			set { _tmplId = value; }
		}
		private int _roadId = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"roadId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roadId
		{
			get { return _roadId; }
			set { _roadId = value; }
		}
		/// <summary>
		/// movedTime and birthTime are longs while the other members are ints; both use the varint
		/// wire type, but a long value beyond the int range would not fit an int reader.
		/// </summary>
		private long _movedTime = default(long);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"movedTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long movedTime
		{
			get { return _movedTime; }
			set { _movedTime = value; }
		}
		private long _birthTime = default(long);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"birthTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long birthTime
		{
			get { return _birthTime; }
			set { _birthTime = value; }
		}
		/// <summary>
		/// groupId and groupIndex are plain ints taken from the input, not references to a
		/// ShowMonsterGroup object.
		/// </summary>
		private int _groupId = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"groupId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int groupId
		{
			get { return _groupId; }
			set { _groupId = value; }
		}
		private int _groupIndex = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"groupIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int groupIndex
		{
			get { return _groupIndex; }
			set { _groupIndex = value; }
		}
		/// <summary>
		/// A negative speed is still accepted and written, and as a varint it takes ten bytes.
		/// </summary>
		private int _moveSpeed = default(int);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"moveSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int moveSpeed
		{
			get { return _moveSpeed; }
			set { _moveSpeed = value; }
		}
		private int _advanType = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"advanType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int advanType
		{
			get { return _advanType; }
			set { _advanType = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
