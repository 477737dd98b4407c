/*
 * Carries the state of a lamp round as a protobuf-net message: a remaining time, a lamp1 value, a
 * lamp2 list, an optional topActor, a state code, a lotteryHistory list, a bet list of ShowItem
 * and an award total. Fields 1 to 4 use the same numbers and types as ShowLampLottery, with
 * topActor in place of top, so the two messages encode those parts identically.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace com.galvolor.plat.model.show
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowLamp")]
  public class ShowLamp : global::ProtoBuf.IExtensible
  {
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

    /// <summary>
    /// Repeated int fields are not packed, so each element carries its own tag and varint. The list
    /// is never null and collects entries in wire order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _lamp2 = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"lamp2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> lamp2
    {
      get { return _lamp2; }
    }

    /// <summary>
    /// This nested message is null by default, and null is not written. A reader must therefore
    /// check topActor for null before using it.
    /// </summary>
    private ShowRankPlayer _topActor = default(ShowRankPlayer);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"topActor", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public ShowRankPlayer topActor
    {
      get { return _topActor; }
      set { _topActor = value; }
    }

    private int _state = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }

    /// <summary>
    /// Encoded the same way as lamp2; the order is kept, so the first element in the list is the
    /// first one read.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _lotteryHistory = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(6, Name=@"lotteryHistory", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> lotteryHistory
    {
      get { return _lotteryHistory; }
    }

    /// <summary>
    /// Reuses ShowItem for each bet entry; an empty list writes nothing for field 7.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ShowItem> _bet = new global::System.Collections.Generic.List<ShowItem>();
    [global::ProtoBuf.ProtoMember(7, Name=@"bet", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ShowItem> bet
    {
      get { return _bet; }
    }

    /// <summary>
    /// award is a long varint; 0 is the default and is omitted.
    /// </summary>
    private long _award = default(long);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"award", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(long))]
    public long award
    {
      get { return _award; }
      set { _award = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
