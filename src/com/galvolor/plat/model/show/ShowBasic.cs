/*
 * Groups seven scalar values into one flat protobuf-net message under tags 1 through 7: name,
 * gameMoney, state, realMoney, lv, exp and expMax. Each field is optional with a zero or empty
 * default. A freshly built object therefore encodes to nothing, and unset fields decode to those
 * defaults.
 */
using System;
using ProtoBuf;

namespace com.galvolor.plat.model.show
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ShowBasic")]
	public class ShowBasic : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public ShowBasic() {}
		
		/// <summary>
		/// Starts as an empty string rather than null. An empty name matches the DefaultValue and
		/// is not written.
		/// </summary>
		private string _name = "";
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		private long _gameMoney = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="gameMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long gameMoney
		{
			get { return _gameMoney; }
			set { _gameMoney = value; }
		}
		/// <summary>
		/// This state is a plain long, not an enum, so any number passes through unchecked.
		/// </summary>
		private long _state = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long state
		{
			get { return _state; }
			set { _state = value; }
		}
		/// <summary>
		/// realMoney is an int while gameMoney is a long. A value past int.MaxValue fits gameMoney
		/// but cannot be stored here.
		/// </summary>
		private int _realMoney = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="realMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int realMoney
		{
			get { return _realMoney; }
			set { _realMoney = value; }
		}
		private int _lv = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="lv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int lv
		{
			get { return _lv; }
			set { _lv = value; }
		}
		private long _exp = default(long);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long exp
		{
			get { return _exp; }
			set { _exp = value; }
		}
		/// <summary>
		/// No rule here ties exp to expMax. A sender may set exp above expMax, and it is carried as
		/// given.
		/// </summary>
		private long _expMax = default(long);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="expMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long expMax
		{
			get { return _expMax; }
			set { _expMax = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
