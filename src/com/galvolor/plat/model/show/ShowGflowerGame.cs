/*
 * Declares three protobuf-net message contracts that only carry data: a game snapshot with scalar
 * settings and several repeated lists of actors, bets and seat records, a pool amount paired with
 * an optional record, and a goods listing with id and string lists. Scalars are read-write
 * properties over private fields. Every list is a getter-only property over a readonly list that
 * the serializer fills in place. Each class keeps an extension object, so fields it does not
 * declare survive a read and write cycle.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using com.galvolor.plat.model.show;
namespace com.galvolor.plat.model.show{
    [Serializable, ProtoContract(Name=@"ShowGflowerGame")]
    public class ShowGflowerGame : IExtensible
    {
        /// <summary>
        /// Each scalar here pairs IsRequired = false with a DefaultValue equal to its initializer,
        /// so protobuf-net omits the field while it holds zero. A reader that never sees tag 1
        /// leaves state at 0, so zero and absent cannot be told apart.
        /// </summary>
        private int _state = default(int);
        /// <summary>
        /// TwosComplement writes a plain varint. A state of 5 goes out as tag byte 8 followed by
        /// byte 5, while any negative value costs ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name=@"state", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int state
        {
            get { return _state; }
            set { _state = value; }
        }
        private int _stateTime = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"stateTime", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int stateTime
        {
            get { return _stateTime; }
            set { _stateTime = value; }
        }

        /// <summary>
        /// The list is created once and never replaced. Deserialization appends decoded items to
        /// it, so reading into an instance that already has entries yields the old items plus the
        /// new ones.
        /// </summary>
        private readonly List<ShowGflowerActor> _playerList = new List<ShowGflowerActor>();
        /// <summary>
        /// No IsPacked is set, so each actor is written as its own length-prefixed field 3 entry,
        /// and an empty list writes nothing.
        /// </summary>
        [ProtoMember(3, Name=@"playerList", DataFormat = DataFormat.Default)]
        public List<ShowGflowerActor> playerList
        {
            get { return _playerList; }
        }

        private readonly List<ShowGflowerActor> _makersList = new List<ShowGflowerActor>();
        [ProtoMember(4, Name=@"makersList", DataFormat = DataFormat.Default)]
        public List<ShowGflowerActor> makersList
        {
            get { return _makersList; }
        }

        private long _pool = default(long);
        [ProtoMember(5, IsRequired = false, Name=@"pool", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long pool
        {
            get { return _pool; }
            set { _pool = value; }
        }
        private int _makersThreshold = default(int);
        [ProtoMember(6, IsRequired = false, Name=@"makersThreshold", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int makersThreshold
        {
            get { return _makersThreshold; }
            set { _makersThreshold = value; }
        }

        /// <summary>
        /// These are repeated longs without packing: a list of three bets writes tag 7 three times,
        /// each followed by its own varint.
        /// </summary>
        private readonly List<long> _betList = new List<long>();
        [ProtoMember(7, Name=@"betList", DataFormat = DataFormat.TwosComplement)]
        public List<long> betList
        {
            get { return _betList; }
        }

        /// <summary>
        /// Nothing in this class ties the length or order of this list to betList or playerList.
        /// </summary>
        private readonly List<long> _playerBet = new List<long>();
        [ProtoMember(8, Name=@"playerBet", DataFormat = DataFormat.TwosComplement)]
        public List<long> playerBet
        {
            get { return _playerBet; }
        }

        private readonly List<ShowGflowerActor> _withMakersList = new List<ShowGflowerActor>();
        [ProtoMember(9, Name=@"withMakersList", DataFormat = DataFormat.Default)]
        public List<ShowGflowerActor> withMakersList
        {
            get { return _withMakersList; }
        }

        private long _withMakersThreshold = default(long);
        [ProtoMember(10, IsRequired = false, Name=@"withMakersThreshold", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long withMakersThreshold
        {
            get { return _withMakersThreshold; }
            set { _withMakersThreshold = value; }
        }

        private readonly List<ShowResume> _specialSeat = new List<ShowResume>();
        [ProtoMember(11, Name=@"specialSeat", DataFormat = DataFormat.Default)]
        public List<ShowResume> specialSeat
        {
            get { return _specialSeat; }
        }
      
        private long _withMoney = default(long);
        [ProtoMember(12, IsRequired = false, Name=@"withMoney", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long withMoney
        {
            get { return _withMoney; }
            set { _withMoney = value; }
        }

        /// <summary>
        /// Holds wire fields whose tags this contract lacks. Extensible.GetExtensionObject creates
        /// it lazily, only when called with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name=@"ShowGflowerPoolMsg")]
    public class ShowGflowerPoolMsg : IExtensible
    {
        private long _pool = default(long);
        [ProtoMember(1, IsRequired = false, Name=@"pool", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(long))]
        public long pool
        {
            get { return _pool; }
            set { _pool = value; }
        }
        /// <summary>
        /// A null record counts as the default and is left off the wire. A reader therefore gets
        /// null both when the sender set null and when it omitted the field.
        /// </summary>
        private ShowResume _lastFirst = null;
        [ProtoMember(2, IsRequired = false, Name=@"lastFirst", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]	
        public ShowResume lastFirst
        {
            get { return _lastFirst; }
            set { _lastFirst = value; }
        }
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
  
    [Serializable, ProtoContract(Name=@"ShowGoodsList")]
    public class ShowGoodsList : IExtensible
    {
        private readonly List<com.galvolor.plat.model.template.TemplGoods> _goodsList = new List<com.galvolor.plat.model.template.TemplGoods>();
        [ProtoMember(1, Name=@"goodsList", DataFormat = DataFormat.Default)]
        public List<com.galvolor.plat.model.template.TemplGoods> goodsList
        {
            get { return _goodsList; }
        }

        private readonly List<int> _pushGoodsId = new List<int>();
        [ProtoMember(2, Name=@"pushGoodsId", DataFormat = DataFormat.TwosComplement)]
        public List<int> pushGoodsId
        {
            get { return _pushGoodsId; }
        }

        private readonly List<string> _pushPhoto = new List<string>();
        [ProtoMember(3, Name=@"pushPhoto", DataFormat = DataFormat.Default)]
        public List<string> pushPhoto
        {
            get { return _pushPhoto; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
