/*
 * Holds a remaining time, lamp1, the lamp2 list and a top ShowRankPlayer as a protobuf-net
 * message. Its four field numbers and types match fields 1 to 4 of ShowLamp, so bytes written from
 * either class carry the same values for those fields. If ShowLamp bytes are read as this class,
 * ShowLamp's fields 5 to 8 end up in the extension object.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace com.galvolor.plat.model.show
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowLampLottery")]
  public class ShowLampLottery : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// remainTime is a 64-bit varint; 0 is the default and is not written.
    /// </summary>
    private long _remainTime = default(long);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"remainTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long remainTime
    {
      get { return _remainTime; }
      set { _remainTime = value; }
    }

    private int _lamp1 = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"lamp1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int lamp1
    {
      get { return _lamp1; }
      set { _lamp1 = value; }
    }

    private readonly global::System.Collections.Generic.List<int> _lamp2 = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"lamp2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> lamp2
    {
      get { return _lamp2; }
    }

    /// <summary>
    /// top stays null unless field 4 is present, so callers must handle a missing top entry.
    /// </summary>
    private ShowRankPlayer _top = default(ShowRankPlayer);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"top", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ShowRankPlayer top
    {
      get { return _top; }
      set { _top = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
