/*
 * Protobuf-net message for one arena entry, carried in bulk by ArenaInfoList: id, name, gameMoney,
 * a repeated Room list and three counters under tags 1 to 7. Each scalar whose value equals its
 * DefaultValue of 0 or empty is left out of the encoded bytes. On decode, a missing tag leaves the
 * field initializer in place. Field numbers and wire types match Arena, except playerNum, which is
 * int here and long there; both are varints under tag 7.
 */
using System;
using System.Collections.Generic;
using com.galvolor.plat.model.manage;
namespace com.galvolor.plat.model.manage
{
  
  [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"ArenaInfo")]
  public partial class ArenaInfo : ProtoBuf.IExtensible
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
    private long _gameMoney = default(long);
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"gameMoney", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long gameMoney
    {
      get { return _gameMoney; }
      set { _gameMoney = value; }
    }
    /// <summary>
    /// No setter: callers fill the list in place. It starts empty, so it is never null, and an
    /// empty list writes no tag 4 entries at all.
    /// </summary>
    private readonly List<com.galvolor.plat.model.manage.Room> _room = new List<com.galvolor.plat.model.manage.Room>();
    [ProtoBuf.ProtoMemberAttribute(4, Name=@"room", DataFormat = ProtoBuf.DataFormat.Default)]
    public List<com.galvolor.plat.model.manage.Room> room
    {
      get { return _room; }
    }
  
    private int _robot1num = default(int);
    [ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"robot1num", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int robot1num
    {
      get { return _robot1num; }
      set { _robot1num = value; }
    }
    private int _robot2Num = default(int);
    [ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"robot2Num", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int robot2Num
    {
      get { return _robot2Num; }
      set { _robot2Num = value; }
    }
    /// <summary>
    /// As an int varint, a playerNum of 5 encodes as the key byte 0x38 (7 shifted left by 3, wire
    /// type 0) followed by 0x05.
    /// </summary>
    private int _playerNum = default(int);
    [ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"playerNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int playerNum
    {
      get { return _playerNum; }
      set { _playerNum = value; }
    }
    /// <summary>
    /// Created only when protobuf-net requests it, so an instance with no unknown tags allocates
    /// nothing here.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
