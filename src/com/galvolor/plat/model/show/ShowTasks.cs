/*
 * Protobuf-net message bundling five ShowTaskType groups, day, week, guide, reward and pay, as
 * nested messages under tags 1 to 5. Each starts null and is written only when set, so a message
 * may carry any subset of the groups. A receiver sees null for every group absent from the stream.
 * Code reading this message must null-check each group before touching its task list.
 */
using System;
using com.galvolor.plat.model.show;
namespace com.galvolor.plat.model.show
{
  [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"ShowTasks")]
  public partial class ShowTasks : ProtoBuf.IExtensible
  {
    /// <summary>
    /// A nested message is length-delimited: key 0x0A, then the byte length of the encoded
    /// ShowTaskType, then its bytes. An empty but non-null group is still written, as 0x0A 0x00.
    /// </summary>
    private com.galvolor.plat.model.show.ShowTaskType _day = null;
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"day", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public com.galvolor.plat.model.show.ShowTaskType day
    {
      get { return _day; }
      set { _day = value; }
    }
    private com.galvolor.plat.model.show.ShowTaskType _week = null;
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"week", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public com.galvolor.plat.model.show.ShowTaskType week
    {
      get { return _week; }
      set { _week = value; }
    }
    private com.galvolor.plat.model.show.ShowTaskType _guide = null;
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"guide", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public com.galvolor.plat.model.show.ShowTaskType guide
    {
      get { return _guide; }
      set { _guide = value; }
    }
    private com.galvolor.plat.model.show.ShowTaskType _reward = null;
    [ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"reward", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public com.galvolor.plat.model.show.ShowTaskType reward
    {
      get { return _reward; }
      set { _reward = value; }
    }
    /// <summary>
    /// Tag 5 gives key byte 0x2A, since 5 shifted left by 3 is 40 and wire type 2 makes 42.
    /// </summary>
    private com.galvolor.plat.model.show.ShowTaskType _pay = null;
    [ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"pay", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue(null)]
    public com.galvolor.plat.model.show.ShowTaskType pay
    {
      get { return _pay; }
      set { _pay = value; }
    }
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
