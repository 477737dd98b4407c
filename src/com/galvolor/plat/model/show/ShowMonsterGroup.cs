/*
 * Holds one group of monsters: its own id, roadId, times, speed and bossId as varint scalars, plus
 * the ShowMonster entries under tag 6 as sub-messages. The group and each ShowMonster carry fields
 * with the same names (roadId, movedTime, birthTime, moveSpeed) under different tag numbers, and
 * these classes neither copy nor check values between them.
 */
namespace com.galvolor.plat.model.show
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowMonsterGroup")]
	public partial class ShowMonsterGroup : global::ProtoBuf.IExtensible
	{
		public ShowMonsterGroup() {}
		
		/// <summary>
		/// The group's tags run from 1 to 7, while ShowMonster puts roadId at 3 rather than 2, so
		/// tag numbers cannot be shared between the two contracts.
		/// </summary>
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		private int _roadId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"roadId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int roadId
		{
			get { return _roadId; }
			set { _roadId = value; }
		}
		private long _movedTime = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"movedTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long movedTime
		{
			get { return _movedTime; }
			set { _movedTime = value; }
		}
		private long _birthTime = default(long);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"birthTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long birthTime
		{
			get { return _birthTime; }
			set { _birthTime = value; }
		}
		private int _moveSpeed = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"moveSpeed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int moveSpeed
		{
			get { return _moveSpeed; }
			set { _moveSpeed = value; }
		}
		/// <summary>
		/// Reading appends each decoded ShowMonster, and a group with no monsters writes nothing
		/// for tag 6.
		/// </summary>
		private readonly global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowMonster> _monster = new global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowMonster>();
		[global::ProtoBuf.ProtoMember(6, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowMonster> monster
		{
			get { return _monster; }
		}
	
		/// <summary>
		/// bossId is a plain int, and nothing here requires it to match the id of an entry in
		/// monster.
		/// </summary>
		private int _bossId = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"bossId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int bossId
		{
			get { return _bossId; }
			set { _bossId = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Unknown tags are kept here so they can be written back out.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
