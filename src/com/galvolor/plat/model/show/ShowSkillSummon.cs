/*
 * Protobuf-net message with the same tag layout as ShowSkillKill: senderId at 1, a nested message
 * at 2 and skillId at 3. The nested monster here is a ShowActor rather than a ShowMonsterAward.
 */
using System;
using com.galvolor.plat.model.show;
namespace com.galvolor.plat.model.show
{
  
  [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"ShowSkillSummon")]
  public partial class ShowSkillSummon : ProtoBuf.IExtensible
  {
    private int _senderId = default(int);
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"senderId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int senderId
    {
      get { return _senderId; }
      set { _senderId = value; }
    }
    /// <summary>
    /// Null by default and left unwritten while null. A decoded message without tag 2 keeps monster
    /// null, so callers must check it before use.
    /// </summary>
    private com.galvolor.plat.model.show.ShowActor _monster = null;
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"monster", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public com.galvolor.plat.model.show.ShowActor monster
    {
      get { return _monster; }
      set { _monster = value; }
    }
    /// <summary>
    /// A varint under tag 3, key byte 0x18; it is omitted when zero.
    /// </summary>
    private int _skillId = default(int);
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"skillId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int skillId
    {
      get { return _skillId; }
      set { _skillId = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
