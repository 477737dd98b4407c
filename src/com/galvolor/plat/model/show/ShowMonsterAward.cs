/*
 * Records the items and type tied to one monster, and nests further awards of the same type in
 * jointDieMonster, so one message can form a tree. Each nested award is written as a
 * length-prefixed sub-message that holds its own item list and nested list, to whatever depth the
 * data has.
 */
namespace com.galvolor.plat.model.show
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowMonsterAward")]
	public partial class ShowMonsterAward : global::ProtoBuf.IExtensible
	{
		public ShowMonsterAward() {}
		
		private int _monsterId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int monsterId
		{
			get { return _monsterId; }
			set { _monsterId = value; }
		}
		/// <summary>
		/// Reading appends to this list, and an award with no items writes no tag 2 at all.
		/// </summary>
		private readonly global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowItem> _item = new global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowItem>();
		[global::ProtoBuf.ProtoMember(2, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowItem> item
		{
			get { return _item; }
		}
	
		private int _dieType = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"dieType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int dieType
		{
			get { return _dieType; }
			set { _dieType = value; }
		}
		/// <summary>
		/// The tree must stay acyclic: an award placed in its own list, directly or through a
		/// child, leaves serialization with no end point.
		/// </summary>
		private readonly global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowMonsterAward> _jointDieMonster = new global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowMonsterAward>();
		[global::ProtoBuf.ProtoMember(4, Name=@"jointDieMonster", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowMonsterAward> jointDieMonster
		{
			get { return _jointDieMonster; }
		}
	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
