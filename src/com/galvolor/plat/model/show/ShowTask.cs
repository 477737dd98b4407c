/*
 * Protobuf-net message for one task entry: an int id, a long value and a bool isRecv under tags 1
 * to 3. Each is skipped on write while it equals its default of 0 or false.
 */
using System;
using com.galvolor.plat.model.show;
namespace com.galvolor.plat.model.show
{
  
  [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"ShowTask")]
  public partial class ShowTask : ProtoBuf.IExtensible
  {
    private int _id = default(int);
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// value is a 64-bit varint, so it holds counts beyond int range; a negative value costs ten
    /// bytes.
    /// </summary>
    private long _value = default(long);
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"value", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long value
    {
      get { return _value; }
      set { _value = value; }
    }
    /// <summary>
    /// A bool is written as a varint 0 or 1. Since false is the default, only true produces bytes:
    /// key 0x18, then 0x01.
    /// </summary>
    private bool _isRecv = default(bool);
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"isRecv", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(default(bool))]
    public bool isRecv
    {
      get { return _isRecv; }
      set { _isRecv = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
