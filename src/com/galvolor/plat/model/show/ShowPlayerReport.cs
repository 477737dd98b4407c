/*
 * Carries one ranking entry as a protobuf-net message: a name, a score, an amount of game money,
 * an id and a rank. These are fields 1 to 5, all optional, and none is written while it holds its
 * default.
 */
namespace com.galvolor.plat.model.show
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowPlayerReport")]
	public partial class ShowPlayerReport : global::ProtoBuf.IExtensible
	{
		public ShowPlayerReport() {}
		
		/// <summary>
		/// Starts as the empty string, which matches the DefaultValue, so an empty name is not
		/// written and decodes back as "".
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private long _score = default(long);
		/// <summary>
		/// The 64-bit values use plain varint encoding; a negative score costs ten bytes on the
		/// wire.
		/// </summary>
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long score
		{
			get { return _score; }
			set { _score = value; }
		}
		private long _gameMoney = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gameMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long gameMoney
		{
			get { return _gameMoney; }
			set { _gameMoney = value; }
		}
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// A rank of 0 is never written, so a reader cannot tell an explicit 0 from a missing rank.
		/// </summary>
		private int _rank = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int rank
		{
			get { return _rank; }
			set { _rank = value; }
		}
		/// <summary>
		/// Keeps fields this type does not declare, so a decode followed by an encode can carry
		/// them through.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
