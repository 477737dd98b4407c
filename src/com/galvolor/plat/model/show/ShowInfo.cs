/*
 * Holds a player's profile data as a protobuf-net message: a photo number, a mailing nickname,
 * phone and address, the user's own phone, two flags, a user name and an avatar string. All
 * members are optional scalars under fixed field numbers 1 to 9. None is a list or a nested
 * message, so there is no state beyond these fields and the extension object that keeps
 * unrecognized fields.
 */
using System;

using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace com.galvolor.plat.model.show
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowInfo")]
  public class ShowInfo : global::ProtoBuf.IExtensible
  {
    private int _photo = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"photo", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int photo
    {
      get { return _photo; }
      set { _photo = value; }
    }

    /// <summary>
    /// String members start as empty strings rather than null. Because of DefaultValue(""), an
    /// empty string is left off the wire, and a reader that sees no field 2 keeps the empty
    /// initializer.
    /// </summary>
    private string _mailNickname = "";
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mailNickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mailNickname
    {
      get { return _mailNickname; }
      set { _mailNickname = value; }
    }

    private string _mailPhone = "";
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"mailPhone", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mailPhone
    {
      get { return _mailPhone; }
      set { _mailPhone = value; }
    }

    private string _mailAddress = "";
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"mailAddress", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string mailAddress
    {
      get { return _mailAddress; }
      set { _mailAddress = value; }
    }

    private string _userPhone = "";
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"userPhone", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string userPhone
    {
      get { return _userPhone; }
      set { _userPhone = value; }
    }

    /// <summary>
    /// Booleans are encoded as a varint 0 or 1. False matches the default and is skipped, so only
    /// true values appear in the serialized form.
    /// </summary>
    private bool _isBuild = default(bool);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"isBuild", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isBuild
    {
      get { return _isBuild; }
      set { _isBuild = value; }
    }

    private bool _isCanChangeNickname = default(bool);
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"isCanChangeNickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(default(bool))]
    public bool isCanChangeNickname
    {
      get { return _isCanChangeNickname; }
      set { _isCanChangeNickname = value; }
    }

    private string _userName = "";
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"userName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string userName
    {
      get { return _userName; }
      set { _userName = value; }
    }

    private string _avatar = "";
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"avatar", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string avatar
    {
      get { return _avatar; }
      set { _avatar = value; }
    }

    /// <summary>
    /// Keeps data under field numbers this class does not declare, so that data is not lost when
    /// the object is read and then written back.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
