/*
 * Defines the protobuf-net contract for a general message body: one int, one long and one string,
 * plus a repeated list of each, in fields 1 to 6, whose meaning each opcode decides. The single
 * values start at 0 or the empty string. Because they are optional and carry a matching
 * DefaultValue, protobuf-net does not write them while they hold that default, so a reader cannot
 * tell an unset field from a 0 or empty one. Fields read from the wire that the contract does not
 * know are kept in the extension object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.hawk.model
{
	/// <summary>
	/// The general message body: a few numbers and strings whose meaning each opcode gives.
	/// </summary>
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="CommonData")]
	public class CommonData : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public CommonData() {}

		private int _intNum = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="intNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int intNum
		{
			get { return _intNum; }
			set { _intNum = value; }
		}
		/// <summary>
		/// The list has no setter, so protobuf-net fills it by adding to this instance. It is never
		/// null, and an empty list writes nothing.
		/// </summary>
		private readonly List<int> _intNums = new List<int>();
		[global::ProtoBuf.ProtoMember(2, Name="intNums", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<int> intNums
		{
			get { return _intNums; }
		}
		private long _longNum = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="longNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long longNum
		{
			get { return _longNum; }
			set { _longNum = value; }
		}
		private readonly List<long> _longNums = new List<long>();
		[global::ProtoBuf.ProtoMember(4, Name="longNums", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public List<long> longNums
		{
			get { return _longNums; }
		}
		private string _str = "";
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="str", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string str
		{
			get { return _str; }
			set { _str = value; }
		}
		private readonly List<string> _strs = new List<string>();
		[global::ProtoBuf.ProtoMember(6, Name="strs", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> strs
		{
			get { return _strs; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}

}
