/*
 * Holds two integers, vipGameMoney and vipTodayRemainTimes, as protobuf-net fields 1 and 2, and
 * keeps unrecognized fields in the extension object.
 */
using System;

using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace com.galvolor.plat.model.show
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowLottery")]
  public class ShowLottery : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both values are plain varints, not zigzag-encoded, so a negative number costs ten bytes. A 0
    /// matches the default and is left out of the output.
    /// </summary>
    private int _vipGameMoney = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"vipGameMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int vipGameMoney
    {
      get { return _vipGameMoney; }
      set { _vipGameMoney = value; }
    }

    private int _vipTodayRemainTimes = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"vipTodayRemainTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int vipTodayRemainTimes
    {
      get { return _vipTodayRemainTimes; }
      set { _vipTodayRemainTimes = value; }
    }

    /// <summary>
    /// The extension object is allocated only when protobuf-net requests it with createIfMissing
    /// set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
