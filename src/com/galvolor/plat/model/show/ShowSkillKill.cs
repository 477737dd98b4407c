/*
 * Protobuf-net message linking a sender id and a skill id to a nested ShowMonsterAward under tag
 * 2. It uses the short ProtoContract and ProtoMember attribute names, which C# resolves to the
 * same attribute classes as the longer spellings in the other files.
 */
using System;
using com.galvolor.plat.model.show;
namespace com.galvolor.plat.model.show
{
  
  [Serializable, ProtoBuf.ProtoContract(Name=@"ShowSkillKill")]
  public partial class ShowSkillKill : ProtoBuf.IExtensible
  {
    private int _senderId = default(int);
    [ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"senderId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int senderId
    {
      get { return _senderId; }
      set { _senderId = value; }
    }
    /// <summary>
    /// The nested message defaults to null and is not written while null. After decoding a message
    /// without tag 2, monster is still null and must be checked before use.
    /// </summary>
    private com.galvolor.plat.model.show.ShowMonsterAward _monster = null;
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"monster", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public com.galvolor.plat.model.show.ShowMonsterAward monster
    {
      get { return _monster; }
      set { _monster = value; }
    }
    /// <summary>
    /// A skillId of 0 equals the default and is not written, so a decoded 0 may mean the tag was
    /// absent.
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
