/*
 * Groups a template id, in field 1, with the ShowItem entries stored under repeated field 2.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace com.galvolor.plat.model.show
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowItemRecv")]
  public class ShowItemRecv : global::ProtoBuf.IExtensible
  {
    private int _tmplId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tmplId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int tmplId
    {
      get { return _tmplId; }
      set { _tmplId = value; }
    }

    /// <summary>
    /// Each ShowItem is written as its own length-delimited entry under field 2. Reading appends
    /// into this readonly, never-null list and keeps the order in which entries appear on the wire,
    /// so merging two payloads concatenates their items.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ShowItem> _item = new global::System.Collections.Generic.List<ShowItem>();
    [global::ProtoBuf.ProtoMember(2, Name=@"item", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ShowItem> item
    {
      get { return _item; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
