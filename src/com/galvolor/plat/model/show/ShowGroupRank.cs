/*
 * Describes a ranking message that carries player report entries together with the current rank
 * and a remaining-seconds count, serialized by protobuf-net. It only stores these values.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
using com.galvolor.plat.model.show;
namespace com.galvolor.plat.model.show{
    [Serializable, ProtoContract(Name=@"ShowGroupRank")]
    public class ShowGroupRank : IExtensible
    {
        /// <summary>
        /// The list is getter-only and readonly, so deserialization appends entries into it rather
        /// than replacing it.
        /// </summary>
        private readonly List<ShowPlayerReport> _player = new List<ShowPlayerReport>();
        [ProtoMember(1, Name=@"player", DataFormat = DataFormat.Default)]
        public List<ShowPlayerReport> player
        {
            get { return _player; }
        }

        /// <summary>
        /// Zero equals the DefaultValue and is not written, so a rank of 0 and a missing rank read
        /// back the same.
        /// </summary>
        private int _curRank = default(int);
        [ProtoMember(2, IsRequired = false, Name=@"curRank", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int curRank
        {
            get { return _curRank; }
            set { _curRank = value; }
        }
        private int _remainSecond = default(int);
        [ProtoMember(3, IsRequired = false, Name=@"remainSecond", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int remainSecond
        {
            get { return _remainSecond; }
            set { _remainSecond = value; }
        }

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
