/*
 * Protobuf-net message carrying registration data: username, password, createDevice and deviceCode
 * as strings, and spId, pwdIsAuto and refUserId as ints, under tags 1 to 7. Defaults are the empty
 * string and zero, and any field still equal to its default is left out of the output. A decoded
 * zero or empty string may therefore mean the sender never set that field. deviceCode sits at tag
 * 7 here but at tag 6 in ShowUserLogin, so each message must be decoded with its own type.
 */
using System;
using com.galvolor.plat.model.show;
namespace com.galvolor.plat.model.show
{
  
  [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"ShowUserReg")]
  public partial class ShowUserReg : ProtoBuf.IExtensible
  {
    private string _username = "";
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"username", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string username
    {
      get { return _username; }
      set { _username = value; }
    }
    private string _password = "";
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"password", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string password
    {
      get { return _password; }
      set { _password = value; }
    }
    /// <summary>
    /// An int varint under tag 3; a value of 0 is not written.
    /// </summary>
    private int _spId = default(int);
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"spId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int spId
    {
      get { return _spId; }
      set { _spId = value; }
    }
    private string _createDevice = "";
    [ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"createDevice", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string createDevice
    {
      get { return _createDevice; }
      set { _createDevice = value; }
    }
    /// <summary>
    /// pwdIsAuto is an int rather than a bool, so any value round-trips, not just 0 and 1; a value
    /// of 1 encodes as 0x28 0x01.
    /// </summary>
    private int _pwdIsAuto = default(int);
    [ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"pwdIsAuto", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int pwdIsAuto
    {
      get { return _pwdIsAuto; }
      set { _pwdIsAuto = value; }
    }
    /// <summary>
    /// A refUserId of 0 cannot be told apart from an absent field, since zero matches the default
    /// and is not written.
    /// </summary>
    private int _refUserId = default(int);
    [ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"refUserId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int refUserId
    {
      get { return _refUserId; }
      set { _refUserId = value; }
    }
    private string _deviceCode = "";
    [ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"deviceCode", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string deviceCode
    {
      get { return _deviceCode; }
      set { _deviceCode = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
