/*
 * Wraps a list of ShowItem entries as a protobuf-net message whose only field is the repeated tag
 * 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.galvolor.plat.model.show
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="ShowBag")]
	public class ShowBag : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public ShowBag() {}
		
		/// <summary>
		/// An empty bag encodes to zero bytes. Decoding zero bytes yields this empty list, not
		/// null.
		/// </summary>
		private readonly List<com.galvolor.plat.model.show.ShowItem> _item = new List<com.galvolor.plat.model.show.ShowItem>();
		[global::ProtoBuf.ProtoMember(1, Name="item", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<com.galvolor.plat.model.show.ShowItem> item
		{
			get { return _item; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
