/*
 * Wraps a list of TemplGoods as a protobuf-net message whose only field is the repeated tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.galvolor.plat.model.template
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="TemplList")]
	public class TemplList : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public TemplList() {}
		
		/// <summary>
		/// The list is created with the object and filled, not replaced. Decoding a second payload
		/// into the same object appends to the goods already held.
		/// </summary>
		private readonly List<com.galvolor.plat.model.template.TemplGoods> _goodsList = new List<com.galvolor.plat.model.template.TemplGoods>();
		[global::ProtoBuf.ProtoMember(1, Name="goodsList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<com.galvolor.plat.model.template.TemplGoods> goodsList
		{
			get { return _goodsList; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
