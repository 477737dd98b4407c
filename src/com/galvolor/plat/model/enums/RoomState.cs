/*
 * Declares two protobuf-net room states, 1 and 2; default(RoomState) is 0, which matches neither
 * member.
 */
using ProtoBuf;

namespace com.galvolor.plat.model.enums
{
    [ProtoContract(Name = @"RoomState")]
    public enum RoomState
    {
        [ProtoEnum(Name = @"RoomWait", Value = 1)]
        RoomWait = 1,

        [ProtoEnum(Name = @"RoomPlaying", Value = 2)]
        RoomPlaying = 2
    }
}
