/*
 * Pairs a player id and a bullet id with a list of ShowMonsterAward entries, as protobuf-net
 * fields 1 to 3. Fields under any other number are kept in the extension object, so they are
 * written back out when the object is re-serialized.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace com.galvolor.plat.model.show
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowHitAward")]
  public class ShowHitAward : global::ProtoBuf.IExtensible
  {
    private int _playerId = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"playerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }

    private int _bulletId = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"bulletId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int bulletId
    {
      get { return _bulletId; }
      set { _bulletId = value; }
    }

    /// <summary>
    /// This list has only a getter and a readonly field, so it is never null. A deserializer
    /// appends into it, which means an empty payload yields an empty list.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ShowMonsterAward> _monster = new global::System.Collections.Generic.List<ShowMonsterAward>();
    [global::ProtoBuf.ProtoMember(3, Name=@"monster", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ShowMonsterAward> monster
    {
      get { return _monster; }
    }

    /// <summary>
    /// GetExtensionObject creates this lazily, only when createIfMissing is true; until then it may
    /// stay null.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
