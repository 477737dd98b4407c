/*
 * Carries the outcome of a scratch card: a repeated list of int values and a repeated list of
 * ShowItem entries. The two lists are separate fields with no link enforced between their lengths
 * or order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.galvolor.plat.model.show {
	[ProtoContract(Name="ShowScratchCardAward")]
	[System.Serializable]
	public class ShowScratchCardAward : IExtensible {
		private IExtension extensionObject;
		
		/// <summary>
		/// Not marked packed, so each int is written with its own tag; every value 0 or above costs
		/// at least two bytes, and a negative one takes eleven.
		/// </summary>
		private readonly global::System.Collections.Generic.List<int> _awardResource = new global::System.Collections.Generic.List<int>();
		[ProtoMember(1, Name="awardResource", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		public global::System.Collections.Generic.List<int> awardResource {
			get { return _awardResource; }
		}
  
		/// <summary>
		/// Read-only and appended to on deserialization, so any earlier items stay in a reused
		/// instance.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::com.galvolor.plat.model.show.ShowItem> _allItem = new global::System.Collections.Generic.List<global::com.galvolor.plat.model.show.ShowItem>();
		[ProtoMember(2, Name="allItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::com.galvolor.plat.model.show.ShowItem> allItem {
			get { return _allItem; }
		}
  		IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
