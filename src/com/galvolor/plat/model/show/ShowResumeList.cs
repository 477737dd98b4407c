/*
 * Wraps an ordered sequence of ShowResume entries as a single protobuf-net message whose only
 * field, tag 1, is repeated.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace com.galvolor.plat.model.show {
	[ProtoContract(Name="ShowResumeList")]
	[System.Serializable]
	public class ShowResumeList : IExtensible {
		private IExtension extensionObject;
		
		/// <summary>
		/// Read-only and created once, so deserializing into an existing instance appends to any
		/// entries it already holds. An empty list writes nothing.
		/// </summary>
		private readonly global::System.Collections.Generic.List<global::com.galvolor.plat.model.show.ShowResume> _resumeList = new global::System.Collections.Generic.List<global::com.galvolor.plat.model.show.ShowResume>();
		[ProtoMember(1, Name="resumeList", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<global::com.galvolor.plat.model.show.ShowResume> resumeList {
			get { return _resumeList; }
		}
  		IExtension IExtensible.GetExtensionObject(bool createIfMissing) {
			return Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
