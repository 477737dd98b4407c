/*
 * Wraps a single integer in a protobuf-net message, with an extension slot that keeps unknown
 * fields on re-serialization.
 */
using System;
using ProtoBuf;
using com.galvolor.plat.model.show;
namespace com.galvolor.plat.model.show{
    [Serializable, ProtoContract(Name=@"ShowGuide")]
    public class ShowGuide : IExtensible
    {
        /// <summary>
        /// A value of 0 matches the DefaultValue and is left off the wire, so the encoded message
        /// is empty.
        /// </summary>
        private int _value = default(int);
        [ProtoMember(1, IsRequired = false, Name=@"value", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(default(int))]
        public int value
        {
            get { return _value; }
            set { _value = value; }
        }

     
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
