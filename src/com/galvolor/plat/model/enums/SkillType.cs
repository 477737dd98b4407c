/*
 * Lists nineteen skill kinds as a protobuf-net enum, numbered 1 through 19 without gaps, each with
 * a wire name matching its C# name.
 */
using ProtoBuf;

namespace com.galvolor.plat.model.enums
{
    [ProtoContract(Name = @"SkillType")]
    public enum SkillType
    {
        /// <summary>
        /// Numbering starts at 1, so a zero value such as default(SkillType) maps to no named
        /// member.
        /// </summary>
        [ProtoEnum(Name = @"Link", Value = 1)]
        Link = 1,
        [ProtoEnum(Name = @"Penetrate", Value = 2)]
        Penetrate = 2,
        [ProtoEnum(Name = @"Fury", Value = 3)]
        Fury = 3,
        [ProtoEnum(Name = @"Summon", Value = 4)]
        Summon = 4,
        [ProtoEnum(Name = @"Lock", Value = 5)]
        Lock = 5,
        [ProtoEnum(Name = @"Ice", Value = 6)]
        Ice = 6,
        [ProtoEnum(Name = @"Avatar", Value = 7)]
        Avatar = 7,
        [ProtoEnum(Name = @"Kill", Value = 8)]
        Kill = 8,
        [ProtoEnum(Name = @"HpRecover", Value = 9)]
        HpRecover = 9,
        [ProtoEnum(Name = @"ClearDebuff", Value = 10)]
        ClearDebuff = 10,
        [ProtoEnum(Name = @"Crit", Value = 11)]
        Crit = 11,
        [ProtoEnum(Name = @"Poison", Value = 12)]
        Poison = 12,
        [ProtoEnum(Name = @"Fire", Value = 13)]
        Fire = 13,
        [ProtoEnum(Name = @"Ban", Value = 14)]
        Ban = 14,
        [ProtoEnum(Name = @"HpShield", Value = 15)]
        HpShield = 15,
        [ProtoEnum(Name = @"Slow", Value = 16)]
        Slow = 16,
        [ProtoEnum(Name = @"Bomb", Value = 17)]
        Bomb = 17,
        [ProtoEnum(Name = @"Lightning", Value = 18)]
        Lightning = 18,
        /// <summary>
        /// Highest value is 19. A member appended after it needs the same number in the attribute's
        /// Value and in the C# value, because protobuf-net writes that number on the wire.
        /// </summary>
        [ProtoEnum(Name = @"AutoSend", Value = 19)]
        AutoSend = 19
    }
}
