/*
 * Wraps a single repeated field, tag 1, of ShowGflowerActor sub-messages; the list is read-only
 * and is filled by appending during reading, and unknown tags are kept through the extension
 * object.
 */
namespace com.galvolor.plat.model.show
{

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShowMakersList")]
	public partial class ShowMakersList : global::ProtoBuf.IExtensible
	{
		public ShowMakersList() {}
		
		private readonly global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowGflowerActor> _gflowerActorList = new global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowGflowerActor>();
		[global::ProtoBuf.ProtoMember(1, Name=@"gflowerActorList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<com.galvolor.plat.model.show.ShowGflowerActor> gflowerActorList
		{
			get { return _gflowerActorList; }
		}
	
		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Keeps fields with tags other than 1, so writing the object back reproduces them.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
