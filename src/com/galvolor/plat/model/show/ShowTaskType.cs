/*
 * Protobuf-net message grouping a list of ShowTask entries with a long activity total and a list
 * of ints under takedActivity; ShowTasks holds one of these for each task group.
 */
using System;
using System.Collections.Generic;
using com.galvolor.plat.model.show;
namespace com.galvolor.plat.model.show
{
  
  [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"ShowTaskType")]
  public partial class ShowTaskType : ProtoBuf.IExtensible
  {
    /// <summary>
    /// Filled in place through the getter; decoding adds entries in stream order.
    /// </summary>
    private readonly List<com.galvolor.plat.model.show.ShowTask> _task = new List<com.galvolor.plat.model.show.ShowTask>();
    [ProtoBuf.ProtoMemberAttribute(1, Name=@"task", DataFormat = ProtoBuf.DataFormat.Default)]
    public List<com.galvolor.plat.model.show.ShowTask> task
    {
      get { return _task; }
    }
  
    /// <summary>
    /// Skipped on write while zero, like the other defaulted scalars.
    /// </summary>
    private long _activity = default(long);
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"activity", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    [System.ComponentModel.DefaultValue(default(long))]
    public long activity
    {
      get { return _activity; }
      set { _activity = value; }
    }
    /// <summary>
    /// Readonly and never null. Without IsPacked, each int is written as its own tag 3 varint, so
    /// three entries produce three key-value pairs.
    /// </summary>
    private readonly List<int> _takedActivity = new List<int>();
    [ProtoBuf.ProtoMemberAttribute(3, Name=@"takedActivity", DataFormat = ProtoBuf.DataFormat.TwosComplement)]
    public List<int> takedActivity
    {
      get { return _takedActivity; }
    }
  
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
