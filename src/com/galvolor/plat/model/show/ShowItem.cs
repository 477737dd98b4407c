/*
 * Describes one item entry as a protobuf-net message: an id, a 64-bit count, a 64-bit invalidTime,
 * a template id, an ItemType and a resource id. ShowItemRecv and ShowLamp hold lists of it, so
 * changing a field number or type here also changes how those messages are encoded.
 */
using System;

using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace com.galvolor.plat.model.show
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowItem")]
  public class ShowItem : global::ProtoBuf.IExtensible
  {
    private int _id = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }

    /// <summary>
    /// num and invalidTime are long values written as varints. Negative values cost ten bytes, and
    /// 0 is omitted because it equals the default.
    /// </summary>
    private long _num = default(long);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long num
    {
      get { return _num; }
      set { _num = value; }
    }

    private long _invalidTime = default(long);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"invalidTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long invalidTime
    {
      get { return _invalidTime; }
      set { _invalidTime = value; }
    }

    private int _tmplId = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"tmplId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int tmplId
    {
      get { return _tmplId; }
      set { _tmplId = value; }
    }

    /// <summary>
    /// The initializer and DefaultValue both name ItemType.Virtual, so Virtual is not written and
    /// an absent field 5 reads back as Virtual. Both must change together: if they differ, an
    /// omitted Virtual would be read back as the initializer's value instead.
    /// </summary>
    private com.galvolor.plat.model.enums.ItemType _type = com.galvolor.plat.model.enums.ItemType.Virtual;
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(com.galvolor.plat.model.enums.ItemType.Virtual)]
    public com.galvolor.plat.model.enums.ItemType type
    {
      get { return _type; }
      set { _type = value; }
    }

    private int _resourceId = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"resourceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int resourceId
    {
      get { return _resourceId; }
      set { _resourceId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
