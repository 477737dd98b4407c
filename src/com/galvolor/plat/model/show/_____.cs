/*
 * Declares plain data contracts that protobuf-net reads and writes by the numeric tag on each
 * member; the classes hold no logic and work together only by nesting. ShowExchangeList holds
 * ShowExchange entries and ShowExchangeRecordList holds ShowExchangeRecord entries, while
 * ShowGame, ShowGflowerActor, ShowFish and ShowGameReport carry lists or single instances of other
 * Show types. Optional fields that carry a DefaultValue are left off the wire when they equal that
 * default, so a reader cannot tell an explicit zero, false or empty string from a field that was
 * never set. Every class implements IExtensible, which keeps fields with unknown tags so that
 * decoding and then re-encoding carries them through.
 */
#region Designer generated code

using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.galvolor.plat.model.show
{

    /// <summary>
    /// Pairs a repeated list of ShowArena messages with a numeric id. protobuf-net matches fields
    /// by tag, not by member order, so a peer may send id before arena and decoding still works.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowGame")]
    public class ShowGame : IExtensible
    {
        /// <summary>
        /// Created once in the initializer and never replaced, so arena is never null. protobuf-net
        /// fills it by calling Add on this instance, so merging data into an object that already
        /// has entries appends to them rather than replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ShowArena> _arena = new global::System.Collections.Generic.List<ShowArena>();
        /// <summary>
        /// No IsPacked is set, so each ShowArena is written as its own length-delimited entry under
        /// tag 1. An empty list writes nothing at all, and a decoded message without tag 1 simply
        /// leaves the list empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"arena", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ShowArena> arena
        {
            get { return _arena; }
        }

        /// <summary>
        /// TwosComplement is the plain varint form: small non-negative ids take one or two bytes,
        /// while a negative id is sign-extended to 64 bits and takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id { get; set; }
        /// <summary>
        /// Holds any wire fields whose tags this class does not declare. It stays null until
        /// protobuf-net asks for it with createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Extensible.GetExtensionObject creates the store through the ref only when
        /// createIfMissing is true. Otherwise it returns the existing store, or null if nothing
        /// unknown has been read yet.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Carries a money balance, a list of bet amounts and a maker type. The members are declared
    /// with tag 3 ahead of tag 2, but only tag numbers matter to the binary form, so reordering
    /// members is harmless while renumbering them breaks compatibility with data already encoded.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowGflower")]
    public class ShowGflower : IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gameMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long gameMoney { get; set; }
        /// <summary>
        /// The longs are written unpacked, one key plus one varint per element. For example, bets
        /// of 10, 20 and 30 cost three one-byte keys for tag 3 and three one-byte values, six bytes
        /// in all.
        /// </summary>
        private readonly global::System.Collections.Generic.List<long> _betList = new System.Collections.Generic.List<long>();
        [global::ProtoBuf.ProtoMember(3, Name=@"betList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<long> betList
        {
            get { return _betList; }
        }

        /// <summary>
        /// Zero equals the declared default and is not written. A receiver therefore sees the same
        /// value for a zero and for a field that was never set.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"makersType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int makersType { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Describes one seated participant with an id, a seat number, a money balance, a vip level, a
    /// nested ShowPlayer and a display name, all optional.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowGflowerActor")]
    public class ShowGflowerActor : IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id { get; set; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"seatId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int seatId { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gameMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long gameMoney { get; set; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"vipLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int vipLv { get; set; }

        /// <summary>
        /// A nested message with a null default. When player is null nothing is written for tag 5,
        /// and when tag 5 is absent on decode the property stays null, so readers must check it
        /// before use.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"player", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public ShowPlayer player { get; set; }

        /// <summary>
        /// The initializer and the DefaultValue agree on the empty string. An empty name is skipped
        /// on write, and a missing tag decodes back to empty rather than to null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name { get; set; } = "";
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Groups fifteen optional scalar fields and one repeated ShowItem list under tags 1 to 16.
    /// Every field defaults to zero or false, so a freshly constructed instance encodes to zero
    /// bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowFish")]
    public class ShowFish : IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"weaponId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int weaponId { get; set; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"armorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int armorId { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"rateMaxId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rateMaxId { get; set; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rateCurId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rateCurId { get; set; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"lockMonsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int lockMonsterId { get; set; }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"remainBulletNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int remainBulletNum { get; set; }

        /// <summary>
        /// Varint cost grows with the value: a score up to 127 fits in one byte after the key,
        /// while a score of 1,000,000 lies below 2^21 and so takes three bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long score { get; set; }

        /// <summary>
        /// DataFormat.Default encodes a bool as a varint holding 0 or 1. Since false equals the
        /// default, only true values are written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"isSigned", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isSigned { get; set; }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"todayTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int todayTimes { get; set; }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"isFree81", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isFree81 { get; set; }

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"almsableTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long almsableTime { get; set; }

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"isCanAutoShot", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isCanAutoShot { get; set; }

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int title { get; set; }
        /// <summary>
        /// Read-only list of ShowItem messages under tag 14, filled by Add during decode. Each
        /// entry costs a one-byte key plus a length prefix and the encoded item.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ShowItem> _arenaTimes = new System.Collections.Generic.List<ShowItem>();
        [global::ProtoBuf.ProtoMember(14, Name=@"arenaTimes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ShowItem> arenaTimes
        {
            get { return _arenaTimes; }
        }

        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"scratchCardRatio", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int scratchCardRatio { get; set; }

        /// <summary>
        /// Tag 16 is the first tag whose key no longer fits in one byte: 16 shifted left by three
        /// is 128, which needs a two-byte varint. A non-zero doubleTime therefore costs one extra
        /// key byte compared with fields 1 to 15.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"doubleTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long doubleTime { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Bundles an arena id, several percentage fields, a base score and a total score, an award in
    /// money and as an item, the current rank with a ranked-player list, two replay fields, a
    /// weekly score and a rate percentage.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowGameReport")]
    public class ShowGameReport : IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"arenaId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int arenaId { get; set; }

        /// <summary>
        /// The percentage fields are plain ints. This class neither checks their range nor derives
        /// scoreTotal from scoreBase and them, so every value is set independently by whoever fills
        /// the message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"addWeaponPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int addWeaponPercent { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"addVipPercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int addVipPercent { get; set; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"addBattlePercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int addBattlePercent { get; set; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"scoreBase", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long scoreBase { get; set; }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"scoreTotal", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long scoreTotal { get; set; }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"awardRealMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int awardRealMoney { get; set; }

        /// <summary>
        /// A nested ShowItem with a null default. Nothing is written when awardItem is null, and an
        /// absent tag 8 decodes to null, so a report without an item award has no object here.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"awardItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue((string)null)]
        public ShowItem awardItem { get; set; }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"curRank", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int curRank { get; set; }
        /// <summary>
        /// The element type is ShowPlayerReport, not the ShowGamePlayerReport class declared below,
        /// so edits to that class do not change how this list is encoded.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ShowPlayerReport> _rankPlayer = new System.Collections.Generic.List<ShowPlayerReport>();
        [global::ProtoBuf.ProtoMember(10, Name=@"rankPlayer", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ShowPlayerReport> rankPlayer
        {
            get { return _rankPlayer; }
        }

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"replayRealMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int replayRealMoney { get; set; }

        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"replayAddBattlePercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int replayAddBattlePercent { get; set; }

        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"weekScore", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long weekScore { get; set; }

        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"addRatePercent", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int addRatePercent { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// A flat per-player row holding a name, a score, a money balance and an id. All four fields
    /// are optional and are omitted when they hold their defaults.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowGamePlayerReport")]
    public class ShowGamePlayerReport : IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name { get; set; } = "";

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"score", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long score { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"gameMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long gameMoney { get; set; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Four int ids for an armor, a monster, a sender and a skill. Each field defaults to zero and
    /// is omitted at zero, so an all-default message encodes to zero bytes.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowChangeLock")]
    public class ShowChangeLock : IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"armorId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int armorId { get; set; }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"monsterId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int monsterId { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"senderId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int senderId { get; set; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int skillId { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// One exchange entry with a path, a price, a name, a consume amount, an id, a type and a
    /// remaining count. The two string fields start as empty strings so that they are never null
    /// unless assigned null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowExchange")]
    public class ShowExchange : IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"path", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string path { get; set; } = "";

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long price { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string name { get; set; } = "";

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"consume", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int consume { get; set; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id { get; set; }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int type { get; set; }

        /// <summary>
        /// remainNum is a long while consume is an int. Widening consume later is compatible on the
        /// wire for non-negative values, since both are plain varints, but narrowing remainNum
        /// would truncate large counts.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"remainNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long remainNum { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Check-in state: a count, whether today's check-in happened, a remedy cost, the remaining
    /// remedy count and a day number.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowCheckin")]
    public class ShowCheckin : IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int times { get; set; }

        /// <summary>
        /// A false value is not written, so an older message without tag 2 reads as not checked in
        /// today.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isTodayCheckin", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(default(bool))]
        public bool isTodayCheckin { get; set; }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"remedyRealMoney", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int remedyRealMoney { get; set; }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"remainRemedyTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int remainRemedyTimes { get; set; }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"dayNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int dayNum { get; set; }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Contains only a list. An empty list serializes to zero bytes, and decoding zero bytes yields
    /// an instance whose exchanges list is empty but not null.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowExchangeList")]
    public class ShowExchangeList : IExtensible
    {
        private readonly global::System.Collections.Generic.List<ShowExchange> _exchanges = new System.Collections.Generic.List<ShowExchange>();
        [global::ProtoBuf.ProtoMember(1, Name=@"exchanges", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ShowExchange> exchanges
        {
            get { return _exchanges; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowExchangeRecordList")]
    public class ShowExchangeRecordList : IExtensible
    {
        /// <summary>
        /// Filled in place by Add during decode. Because the field is readonly, callers clear or
        /// modify this list rather than assigning a new one.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ShowExchangeRecord> _exchangeRecord = new System.Collections.Generic.List<ShowExchangeRecord>();
        [global::ProtoBuf.ProtoMember(1, Name=@"exchangeRecord", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<ShowExchangeRecord> exchangeRecord
        {
            get { return _exchangeRecord; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// All four fields are strings, so time, goods, status and cost arrive as text. Any parsing
    /// into numbers or dates is left to the code that reads the record.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowExchangeRecord")]
    public class ShowExchangeRecord : IExtensible
    {
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"recordTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string recordTime { get; set; } = "";

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"exchangeGoods", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string exchangeGoods { get; set; } = "";

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"status", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string status { get; set; } = "";

        /// <summary>
        /// The contract Name uses the same spelling as the property, so the spelling also appears
        /// in any schema text protobuf-net produces. The binary form writes only tag 4, so renaming
        /// the C# property alone leaves encoded data readable.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"cosume", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue("")]
        public string cosume { get; set; } = "";
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}

#endregion
