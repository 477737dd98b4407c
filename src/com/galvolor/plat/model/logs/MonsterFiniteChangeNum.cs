/*
 * Protobuf-net message holding one signed 64-bit id, written under tag 1 as a varint and left out
 * of the output while it is zero.
 */
using System;
using com.galvolor.plat.model.logs;
namespace com.galvolor.plat.model.logs
{
  
  [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"MonsterFiniteChangeNum")]
  public partial class MonsterFiniteChangeNum : ProtoBuf.IExtensible
  {
    /// <summary>
    /// With TwosComplement, a negative id is sign-extended to ten varint bytes, while 300 takes two
    /// bytes, 0xAC 0x02.
    /// </summary>
    private long _id = default(long);
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long id
    {
      get { return _id; }
      set { _id = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
