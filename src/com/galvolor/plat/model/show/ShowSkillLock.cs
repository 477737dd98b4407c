/*
 * Protobuf-net message of five int fields, armorId, monsterId, senderId, skillId and action, under
 * tags 1 to 5; each is a varint omitted when zero. Because zero is never written, a receiver sees
 * an id of 0 whether the sender set it to 0 or left it unset.
 */
using System;
using com.galvolor.plat.model.show;
namespace com.galvolor.plat.model.show
{
  
  [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"ShowSkillLock")]
  public partial class ShowSkillLock : ProtoBuf.IExtensible
  {
    private int _armorId = default(int);
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"armorId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int armorId
    {
      get { return _armorId; }
      set { _armorId = value; }
    }
    private int _monsterId = default(int);
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"monsterId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int monsterId
    {
      get { return _monsterId; }
      set { _monsterId = value; }
    }
    private int _senderId = default(int);
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"senderId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int senderId
    {
      get { return _senderId; }
      set { _senderId = value; }
    }
    private int _skillId = default(int);
    [ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"skillId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int skillId
    {
      get { return _skillId; }
      set { _skillId = value; }
    }
    /// <summary>
    /// action is a bare int with no enum behind it in this class, so its codes are defined by
    /// whatever reads it. A value of 1 encodes as 0x28 0x01.
    /// </summary>
    private int _action = default(int);
    [ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"action", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int action
    {
      get { return _action; }
      set { _action = value; }
    }
    /// <summary>
    /// Stores unknown tags lazily, only when protobuf-net requests creation, so an instance with
    /// none allocates nothing.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
