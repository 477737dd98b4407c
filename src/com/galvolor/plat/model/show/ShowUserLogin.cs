/*
 * Protobuf-net message carrying login data: six strings and one int, username, password, token,
 * userId, serverAddr, deviceCode and power, under tags 1 to 7. Strings start empty and the int at
 * zero, and any value equal to its default is omitted from the encoded bytes. A reader therefore
 * cannot tell an unset field from an empty one. The members are plain get/set pairs with no
 * validation, trimming or conversion.
 */
using System;
using com.galvolor.plat.model.show;
namespace com.galvolor.plat.model.show
{
  
  [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"ShowUserLogin")]
  public partial class ShowUserLogin : ProtoBuf.IExtensible
  {
    private string _username = "";
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"username", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string username
    {
      get { return _username; }
      set { _username = value; }
    }
    /// <summary>
    /// password is held and serialized as the string it was set to; nothing in this class
    /// transforms it.
    /// </summary>
    private string _password = "";
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"password", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string password
    {
      get { return _password; }
      set { _password = value; }
    }
    private string _token = "";
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"token", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string token
    {
      get { return _token; }
      set { _token = value; }
    }
    /// <summary>
    /// userId is an int varint. Because 0 is never written, a decoded 0 also means the field was
    /// absent.
    /// </summary>
    private int _userId = default(int);
    [ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"userId", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(int))]
    public int userId
    {
      get { return _userId; }
      set { _userId = value; }
    }
    /// <summary>
    /// Stored as free text, with no parsing into host and port in this class.
    /// </summary>
    private string _serverAddr = "";
    [ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"serverAddr", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string serverAddr
    {
      get { return _serverAddr; }
      set { _serverAddr = value; }
    }
    private string _deviceCode = "";
    [ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"deviceCode", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string deviceCode
    {
      get { return _deviceCode; }
      set { _deviceCode = value; }
    }
    /// <summary>
    /// power is typed as a string, not a number, so any numeric meaning is left to the code that
    /// sets and reads it.
    /// </summary>
    private string _power = "";
    [ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"power", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string power
    {
      get { return _power; }
      set { _power = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
