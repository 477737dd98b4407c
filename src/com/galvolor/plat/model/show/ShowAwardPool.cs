/*
 * Pairs an int killTimes with a long pool in a two-field protobuf-net message under tags 1 and 2.
 * A field equal to zero is left out when encoding and read back as zero.
 */
using System;
using ProtoBuf;

namespace com.galvolor.plat.model.show
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ShowAwardPool")]
	public class ShowAwardPool : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public ShowAwardPool() {}
		
		private int _killTimes = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="killTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int killTimes
		{
			get { return _killTimes; }
			set { _killTimes = value; }
		}
		/// <summary>
		/// Being a long, pool can hold amounts beyond int's limit of 2,147,483,647.
		/// </summary>
		private long _pool = default(long);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="pool", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long pool
		{
			get { return _pool; }
			set { _pool = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
