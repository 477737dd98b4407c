/*
 * Declares the Push enum for protobuf-net serialization, with each member's wire name and number
 * equal to its C# name and value.
 */
using ProtoBuf;

namespace com.galvolor.plat.model.enums
{
    [ProtoContract(Name = @"Push")]
    public enum Push
    {
        [ProtoEnum(Name = @"enter", Value = 1)]
        enter = 1,

        [ProtoEnum(Name = @"exitRoom", Value = 2)]
        exitRoom = 2,

        [ProtoEnum(Name = @"poorMoney", Value = 3)]
        poorMoney = 3,

        [ProtoEnum(Name = @"upRate", Value = 4)]
        upRate = 4
    }
}
