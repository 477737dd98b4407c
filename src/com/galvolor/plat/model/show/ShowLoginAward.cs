/*
 * Carries two counters, times and pastTimes, and a list of box ids under protobuf-net fields 1 to
 * 3. Fields with unknown numbers are retained in the extension object.
 */
using System;
using System.Collections.Generic;

using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace com.galvolor.plat.model.show
{
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowLoginAward")]
  public class ShowLoginAward : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// Both counters are optional varints that default to 0. A 0 is omitted on write and restored
    /// from the initializer on read.
    /// </summary>
    private int _times = default(int);
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }

    private int _pastTimes = default(int);
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pastTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValueAttribute(default(int))]
    public int pastTimes
    {
      get { return _pastTimes; }
      set { _pastTimes = value; }
    }

    /// <summary>
    /// This list is readonly and never null. Duplicate ids are kept as sent, because a List does no
    /// de-duplication, and each element is written with its own tag because the field is not
    /// packed.
    /// </summary>
    private readonly global::System.Collections.Generic.List<int> _recvBoxIdList = new global::System.Collections.Generic.List<int>();
    [global::ProtoBuf.ProtoMember(3, Name=@"recvBoxIdList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public global::System.Collections.Generic.List<int> recvBoxIdList
    {
      get { return _recvBoxIdList; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}
