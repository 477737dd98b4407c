/*
 * Declares three protobuf-net states, numbered 1 to 3. NoneAlone is a member of its own, separate
 * from NoAlone, and is not a zero default.
 */
using ProtoBuf;

namespace com.hawk.model.enums
{
    [ProtoContract(Name = @"AloneState")]
    public enum AloneState
    {
        [ProtoEnum(Name = @"NoneAlone", Value = 1)]
        NoneAlone = 1,

        [ProtoEnum(Name = @"YesAlone", Value = 2)]
        YesAlone = 2,

        [ProtoEnum(Name = @"NoAlone", Value = 3)]
        NoAlone = 3
    }
}
