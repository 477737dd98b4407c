/*
 * Protobuf-net wrapper carrying a repeated ArenaInfo under tag 1, with each entry written as its
 * own length-delimited tag 1 record in list order.
 */
using System;
using System.Collections.Generic;
using com.galvolor.plat.model.manage;
namespace com.galvolor.plat.model.manage
{
  
  [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"ArenaInfoList")]
  public partial class ArenaInfoList : ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly and initialized here, so arena is never null; an empty list produces a message with
    /// no bytes for this field.
    /// </summary>
    private readonly List<com.galvolor.plat.model.manage.ArenaInfo> _arena = new List<com.galvolor.plat.model.manage.ArenaInfo>();
    [ProtoBuf.ProtoMemberAttribute(1, Name=@"arena", DataFormat = ProtoBuf.DataFormat.Default)]
    public List<com.galvolor.plat.model.manage.ArenaInfo> arena
    {
      get { return _arena; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
