/*
 * Declares four protobuf-net work states numbered 1 to 4, with wire names equal to their C# names
 * and no zero member.
 */
using ProtoBuf;

namespace com.hawk.model.enums
{
    [ProtoContract(Name = @"WorkState")]
    public enum WorkState
    {
        [ProtoEnum(Name = @"Repair", Value = 1)]
        Repair = 1,

        [ProtoEnum(Name = @"Idle", Value = 2)]
        Idle = 2,

        [ProtoEnum(Name = @"Active", Value = 3)]
        Active = 3,

        [ProtoEnum(Name = @"Busy", Value = 4)]
        Busy = 4
    }
}
