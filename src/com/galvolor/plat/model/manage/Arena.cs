/*
 * Protobuf-net message for one arena record: scalar id, name, money and three counters, plus a
 * repeated list of Room messages under tag 4. Scalars marked with DefaultValue are skipped on
 * write when they equal zero or the empty string, so a reader cannot tell an explicit zero from a
 * missing field. ArenaInfo uses the same tag numbers and varint or length-delimited wire types,
 * except that playerNum is long here and int there.
 */
using System;
using System.Collections.Generic;
using com.galvolor.plat.model.manage;
namespace com.galvolor.plat.model.manage
{
  
  [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"Arena")]
  public partial class Arena : ProtoBuf.IExtensible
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
    /// gameMoney is a 64-bit varint; any negative value takes ten bytes on the wire.
    /// </summary>
    private long _gameMoney = default(long);
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"gameMoney", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long gameMoney
    {
      get { return _gameMoney; }
      set { _gameMoney = value; }
    }
    /// <summary>
    /// Readonly and created with the object, so room is never null and has no setter. Callers fill
    /// it in place, and merging decoded bytes into an already populated instance adds rooms to this
    /// list rather than replacing it.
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
    /// A long varint under tag 7, with key byte 0x38; the same tag holds an int in ArenaInfo.
    /// </summary>
    private long _playerNum = default(long);
    [ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"playerNum", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long playerNum
    {
      get { return _playerNum; }
      set { _playerNum = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
