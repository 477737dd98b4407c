/*
 * Wraps a list of ShowMail messages under tag 1, each written as a length-prefixed sub-message in
 * list order; an empty list writes nothing, so an empty mailbox encodes as zero bytes.
 */
namespace com.galvolor.plat.model.show
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowMailbox")]
	public partial class ShowMailbox : global::ProtoBuf.IExtensible
	{
		public ShowMailbox() {}
		
		/// <summary>
		/// Reading appends to this list, since there is no setter.
		/// </summary>
		private readonly global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowMail> _mail = new global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowMail>();
		[global::ProtoBuf.ProtoMember(1, Name=@"mail", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowMail> mail
		{
			get { return _mail; }
		}
	
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
