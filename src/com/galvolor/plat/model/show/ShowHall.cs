/*
 * Holds a hall's data as a protobuf-net message: a heartbeat interval, a list of ShowGame entries,
 * a state code, two version numbers each paired with a file URL, and a changePhotoVip value. Each
 * property is bound to a fixed field number, so the wire format depends on those numbers and not
 * on the property names or their order here. A serializer fills or reads the properties, and any
 * field it does not recognize is kept in the extension object so it survives a read-then-write
 * round trip.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace com.galvolor.plat.model.show
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowHall")]
  public class ShowHall : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Integer members use TwosComplement, which means plain varints: small non-negative values
    /// take one or two bytes, and a negative value always takes ten. With IsRequired false and
    /// DefaultValue 0, a value of 0 is not written, and a missing field leaves the initializer's 0.
    /// </summary>
    private int _heartbeatSecond = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heartbeatSecond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int heartbeatSecond
    {
      get { return _heartbeatSecond; }
      set { _heartbeatSecond = value; }
    }
    /// <summary>
    /// The list is created once and has no setter, so deserialization adds ShowGame items to this
    /// same instance. Merging a second payload into an existing object therefore appends to the
    /// list rather than replacing it.
    /// </summary>
    private readonly global::System.Collections.Generic.List<ShowGame> _game = new global::System.Collections.Generic.List<ShowGame>();
    [global::ProtoBuf.ProtoMember(2, Name=@"game", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<ShowGame> game
    {
      get { return _game; }
    }

    private int _state = default(int);
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int state
    {
      get { return _state; }
      set { _state = value; }
    }

    private int _exchangeVersion = default(int);
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"exchangeVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int exchangeVersion
    {
      get { return _exchangeVersion; }
      set { _exchangeVersion = value; }
    }

    private int _activityVersion = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"activityVersion", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int activityVersion
    {
      get { return _activityVersion; }
      set { _activityVersion = value; }
    }

    /// <summary>
    /// An empty URL equals the declared default and is left out when serializing.
    /// </summary>
    private string _exchangeFileUrl = "";
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"exchangeFileUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string exchangeFileUrl
    {
      get { return _exchangeFileUrl; }
      set { _exchangeFileUrl = value; }
    }

    private string _activityFileUrl = "";
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"activityFileUrl", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string activityFileUrl
    {
      get { return _activityFileUrl; }
      set { _activityFileUrl = value; }
    }

    private int _changePhotoVip = default(int);
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"changePhotoVip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int changePhotoVip
    {
      get { return _changePhotoVip; }
      set { _changePhotoVip = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
