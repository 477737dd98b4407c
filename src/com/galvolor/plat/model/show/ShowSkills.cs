/*
 * Protobuf-net message wrapping a repeated list of CommonData entries under tag 1, with one
 * length-delimited record per element in list order.
 */
using System;
using System.Collections.Generic;
using com.galvolor.plat.model.show;
namespace com.galvolor.plat.model.show
{
  
  [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"ShowSkills")]
  public partial class ShowSkills : ProtoBuf.IExtensible
  {
    /// <summary>
    /// Readonly with no setter, so skill is never null and is filled in place; an empty list writes
    /// nothing.
    /// </summary>
    private readonly List<com.hawk.model.CommonData> _skill = new List<com.hawk.model.CommonData>();
    [ProtoBuf.ProtoMemberAttribute(1, Name=@"skill", DataFormat = ProtoBuf.DataFormat.Default)]
    public List<com.hawk.model.CommonData> skill
    {
      get { return _skill; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
