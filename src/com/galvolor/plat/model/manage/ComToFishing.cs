/*
 * Protocol-buffer message classes serialized through protobuf-net. Each property carries a fixed
 * field number in its ProtoMember attribute, and each scalar starts at a declared default that the
 * serializer omits from the output. Messages nest by holding lists of other messages:
 * ManageArenaPlayerNum holds ManageArena entries, and each of those holds Room entries that
 * contain ShowBasic players. Every class implements IExtensible and keeps one extension slot, so
 * fields with unrecognized numbers survive a read-then-write round trip. The classes only hold
 * data; encoding and decoding are done by the serializer.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using com.galvolor.plat.model.enums;
using System.ComponentModel;
using com.hawk.model;

namespace com.galvolor.plat.model.manage{
    /// <summary>
    /// Top-level wrapper whose only content is a repeated list of ManageArena messages under field
    /// 1.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ManageArenaPlayerNum")]
    public class ManageArenaPlayerNum : IExtensible
    {
        /// <summary>
        /// The list is created together with the object and is readonly with a getter only.
        /// protobuf-net therefore fills it by adding to this same instance during deserialization,
        /// and callers must add items rather than assign a new list. An empty list writes no bytes
        /// for field 1.
        /// </summary>
        private readonly List<com.galvolor.plat.model.manage.ManageArena> _arena = new List<com.galvolor.plat.model.manage.ManageArena>();
        /// <summary>
        /// Repeated members carry no IsRequired flag. If the field is absent from the input, the
        /// list simply stays empty.
        /// </summary>
        [ProtoMember(1, Name = @"arena", DataFormat = DataFormat.Default)]
        public List<com.galvolor.plat.model.manage.ManageArena> arena
        {
            get { return _arena; }
        }
        /// <summary>
        /// Backing store for unknown fields. It stays null until the serializer asks for it with
        /// createIfMissing set to true.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Implemented explicitly, so the member is reachable only through the IExtensible
        /// interface. Extensible.GetExtensionObject creates the slot through the ref parameter only
        /// when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
namespace com.galvolor.plat.model.manage{

    /// <summary>
    /// One entry inside ManageArenaPlayerNum. It carries an id, a name, a money total, nested rooms
    /// and three counters under field numbers 1 to 7.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ManageArena")]
    public class ManageArena : IExtensible
    {
        
        /// <summary>
        /// Each scalar pairs a private field with an initializer equal to its DefaultValue
        /// attribute. protobuf-net omits a member from the output when it equals that default. For
        /// example, an id of 0 is not sent, and a reader gets 0 back from the initializer.
        /// </summary>
        private int _id = default(int);
        /// <summary>
        /// TwosComplement encodes the int as a plain varint. Small positive values take one or two
        /// bytes, but a negative value such as -1 is sign-extended to 64 bits and takes ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Starts as an empty string rather than null, matching DefaultValue(""). An unset name
        /// therefore reads as empty and is not written.
        /// </summary>
        private string _name = "";
        [ProtoMember(2, IsRequired = false, Name = @"name", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// A long encoded as a varint, so a large total can take up to ten bytes on the wire.
        /// </summary>
        private long _gameMoney = default(long);
        [ProtoMember(3, IsRequired = false, Name = @"gameMoney", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long gameMoney
        {
            get { return _gameMoney; }
            set { _gameMoney = value; }
        }
        /// <summary>
        /// Repeated nested Room messages. Like the arena list, it has no setter and is filled in
        /// place.
        /// </summary>
        private readonly List<com.galvolor.plat.model.manage.Room> _room = new List<com.galvolor.plat.model.manage.Room>();
        [ProtoMember(4, Name = @"room", DataFormat = DataFormat.Default)]
        public List<com.galvolor.plat.model.manage.Room> room
        {
            get { return _room; }
        }
        /// <summary>
        /// The wire format identifies members by number alone. Renaming this property is harmless,
        /// but changing 5 or 6 breaks agreement with any peer using this message.
        /// </summary>
        private int _robot1num = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"robot1num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int robot1num
        {
            get { return _robot1num; }
            set { _robot1num = value; }
        }
        private int _robot2Num = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"robot2Num", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int robot2Num
        {
            get { return _robot2Num; }
            set { _robot2Num = value; }
        }
        /// <summary>
        /// Field 7 is the highest tag in this message, so a new member needs a number not already
        /// used here.
        /// </summary>
        private long _playerNum = default(long);
        [ProtoMember(7, IsRequired = false, Name = @"playerNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long playerNum
        {
            get { return _playerNum; }
            set { _playerNum = value; }
        }
        /// <summary>
        /// Each instance has its own extension slot; the slot is not shared between messages.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Room message: an id plus a repeated list of ShowBasic entries from the show namespace.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Room")]
    public class Room : IExtensible
    {
        
        private int _id = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Filled in place by the serializer. Each element is written as a length-delimited nested
        /// message under field 2, one entry per element.
        /// </summary>
        private readonly List<com.galvolor.plat.model.show.ShowBasic> _player = new List<com.galvolor.plat.model.show.ShowBasic>();
        [ProtoMember(2, Name = @"player", DataFormat = DataFormat.Default)]
        public List<com.galvolor.plat.model.show.ShowBasic> player
        {
            get { return _player; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }  
}
namespace com.galvolor.plat.model.manage
{
    /// <summary>
    /// Pairs a repeated ServerInfo list with a single serverType int.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ServerInfoList")]
    public class ServerInfoList : IExtensible
    {
        
        /// <summary>
        /// ServerInfo is used unqualified here because both types are declared in this namespace.
        /// </summary>
        private readonly List<ServerInfo> _serverInfoList = new List<ServerInfo>();
        [ProtoMember(1, Name = @"serverInfoList", DataFormat = DataFormat.Default)]
        public List<ServerInfo> serverInfoList
        {
            get { return _serverInfoList; }
        }

        /// <summary>
        /// Written only when nonzero. A message holding a list and serverType 0 encodes only the
        /// list.
        /// </summary>
        private int _serverType = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"serverType", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int serverType
        {
            get { return _serverType; }
            set { _serverType = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Eight scalar readings for one server, under fields 1 to 8, all optional and defaulting to
    /// zero or empty.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ServerInfo")]
    public class ServerInfo : IExtensible
    {
        
        /// <summary>
        /// As in the other messages, a count of 0 matches the default and is left out of the
        /// encoded bytes.
        /// </summary>
        private int _playerNum = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"playerNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int playerNum
        {
            get { return _playerNum; }
            set { _playerNum = value; }
        }
        private int _robotNum = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"robotNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int robotNum
        {
            get { return _robotNum; }
            set { _robotNum = value; }
        }
        private int _serverId = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"serverId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int serverId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }
        private int _roomNum = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"roomNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int roomNum
        {
            get { return _roomNum; }
            set { _roomNum = value; }
        }
        private int _roomTimerNum = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"roomTimerNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int roomTimerNum
        {
            get { return _roomTimerNum; }
            set { _roomTimerNum = value; }
        }
        private int _roomMonsterNum = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"roomMonsterNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int roomMonsterNum
        {
            get { return _roomMonsterNum; }
            set { _roomMonsterNum = value; }
        }
        /// <summary>
        /// cpuPercent is a long, while memoryPercent below is a string, so the two load figures are
        /// read with different types.
        /// </summary>
        private long _cpuPercent = default(long);
        [ProtoMember(7, IsRequired = false, Name = @"cpuPercent", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long cpuPercent
        {
            get { return _cpuPercent; }
            set { _cpuPercent = value; }
        }
        /// <summary>
        /// Initialized to empty rather than null. An empty string equals the default and is
        /// omitted, so the reader cannot tell it apart from an unset value.
        /// </summary>
        private string _memoryPercent = "";
        [ProtoMember(8, IsRequired = false, Name = @"memoryPercent", DataFormat = DataFormat.Default)]
        [DefaultValue("")]
        public string memoryPercent
        {
            get { return _memoryPercent; }
            set { _memoryPercent = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Wraps a repeated list of Arena messages. Arena is resolved from this namespace or one of the
    /// imported ones, and it is a different type from ManageArena.
    /// </summary>
    [Serializable, ProtoContract(Name = @"RobotReport")]
    public class RobotReport : IExtensible
    {
        
        /// <summary>
        /// Same in-place list pattern: readonly, getter only, and empty until items are added or
        /// decoded.
        /// </summary>
        private readonly List<Arena> _arena = new List<Arena>();
        [ProtoMember(1, Name = @"arena", DataFormat = DataFormat.Default)]
        public List<Arena> arena
        {
            get { return _arena; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Paging and filter inputs held as ints, plus one optional nested CommonData message.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ManageSelectFilter")]
    public class ManageSelectFilter : IExtensible
    {        
        /// <summary>
        /// begin and total are independent ints that default to 0. The class itself checks no
        /// relation between them.
        /// </summary>
        private int _begin = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"begin", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int begin
        {
            get { return _begin; }
            set { _begin = value; }
        }
        /// <summary>
        /// Like begin, 0 here is omitted from the output and comes back as 0 on read.
        /// </summary>
        private int _total = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"total", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int total
        {
            get { return _total; }
            set { _total = value; }
        }
        private int _playerId = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"playerId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int playerId
        {
            get { return _playerId; }
            set { _playerId = value; }
        }
        private int _agentsId = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"agentsId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int agentsId
        {
            get { return _agentsId; }
            set { _agentsId = value; }
        }
        private int _playerBpLv = default(int);
        [ProtoMember(5, IsRequired = false, Name = @"playerBpLv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int playerBpLv
        {
            get { return _playerBpLv; }
            set { _playerBpLv = value; }
        }
        private int _playerPayTotal = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"playerPayTotal", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int playerPayTotal
        {
            get { return _playerPayTotal; }
            set { _playerPayTotal = value; }
        }
        /// <summary>
        /// Plain int field 7. A reader receives 0 whether the sender set 0 or never set it.
        /// </summary>
        private int _range = default(int);
        [ProtoMember(7, IsRequired = false, Name = @"range", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int range
        {
            get { return _range; }
            set { _range = value; }
        }
        /// <summary>
        /// The nested message starts as null, and DefaultValue(null) marks null as its default. A
        /// filter without it omits field 8, so code reading this property must handle null.
        /// </summary>
        private com.hawk.model.CommonData _rangList = null;
        [ProtoMember(8, IsRequired = false, Name = @"rangList", DataFormat = DataFormat.Default)]
        [DefaultValue(null)]
        public com.hawk.model.CommonData rangList
        {
            get { return _rangList; }
            set { _rangList = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Per-server counts keyed by serverTypeId and serverId, under fields 1 to 4.
    /// </summary>
    [Serializable, ProtoContract(Name = @"ServerUserNum")]
    public class ServerUserNum : IExtensible
    {
        
        /// <summary>
        /// The field order here differs from ServerInfo, where serverId is field 3. Each class
        /// keeps its own numbering.
        /// </summary>
        private int _serverTypeId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"serverTypeId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int serverTypeId
        {
            get { return _serverTypeId; }
            set { _serverTypeId = value; }
        }
        private int _playerNum = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"playerNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int playerNum
        {
            get { return _playerNum; }
            set { _playerNum = value; }
        }
        private int _robotNum = default(int);
        [ProtoMember(3, IsRequired = false, Name = @"robotNum", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int robotNum
        {
            get { return _robotNum; }
            set { _robotNum = value; }
        }
        private int _serverId = default(int);
        [ProtoMember(4, IsRequired = false, Name = @"serverId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int serverId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    /// <summary>
    /// Identifiers, two money values and two award settings, under fields 1 to 6.
    /// </summary>
    [Serializable, ProtoContract(Name = @"Game")]
    public class Game : IExtensible
    {
        
        /// <summary>
        /// spId and serverId are separate ints that default to 0. Nothing in the class combines
        /// them.
        /// </summary>
        private int _spId = default(int);
        [ProtoMember(1, IsRequired = false, Name = @"spId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int spId
        {
            get { return _spId; }
            set { _spId = value; }
        }
        private int _serverId = default(int);
        [ProtoMember(2, IsRequired = false, Name = @"serverId", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int serverId
        {
            get { return _serverId; }
            set { _serverId = value; }
        }
        private long _gameMoney = default(long);
        [ProtoMember(3, IsRequired = false, Name = @"gameMoney", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long gameMoney
        {
            get { return _gameMoney; }
            set { _gameMoney = value; }
        }
        /// <summary>
        /// gameMoneyInit is stored next to gameMoney as a separate long. Nothing in the class
        /// derives one from the other.
        /// </summary>
        private long _gameMoneyInit = default(long);
        [ProtoMember(4, IsRequired = false, Name = @"gameMoneyInit", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(long))]
        public long gameMoneyInit
        {
            get { return _gameMoneyInit; }
            set { _gameMoneyInit = value; }
        }
        /// <summary>
        /// The only float member among these messages.
        /// </summary>
        private float _awardCtrlTp = default(float);
        /// <summary>
        /// FixedSize stores the float as four bytes on the wire, so 0.5f and 1e9f cost the same. A
        /// value of 0.0f equals the default and is omitted.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = @"awardCtrlTp", DataFormat = DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float awardCtrlTp
        {
            get { return _awardCtrlTp; }
            set { _awardCtrlTp = value; }
        }
        /// <summary>
        /// Plain varint int that defaults to 0, alongside the float setting in field 5.
        /// </summary>
        private int _awardCtrlLv = default(int);
        [ProtoMember(6, IsRequired = false, Name = @"awardCtrlLv", DataFormat = DataFormat.TwosComplement)]
        [DefaultValue(default(int))]
        public int awardCtrlLv
        {
            get { return _awardCtrlLv; }
            set { _awardCtrlLv = value; }
        }
        /// <summary>
        /// Extension slot for unrecognized fields, created lazily like the others.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}

///获取货币图标回调
public delegate void BagItemCallBack(com.galvolor.plat.model.show.ShowItem item);
