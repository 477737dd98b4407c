/*
 * Protobuf-net message pairing an int id at tag 1 with a string name at tag 2. Zero and the empty
 * string match the DefaultValue attributes, so they are omitted on write and remain in place when
 * the tag is absent on read.
 */
using System;
using com.galvolor.plat.model.manage;
namespace com.galvolor.plat.model.manage
{
  
  [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"Actor")]
  public partial class Actor : ProtoBuf.IExtensible
  {
    private int _id = default(int);
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _name = "";
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"name", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    /// <summary>
    /// Holds fields read from the stream that no member maps to; it is created lazily when
    /// protobuf-net passes createIfMissing true, and those fields are written back on
    /// reserialization.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
