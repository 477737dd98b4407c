/*
 * Describes one goods template as a protobuf-net message of thirteen fields under tags 1 to 13. It
 * combines ids, icon and photo paths, a name, a nested ShowItem consumeItem, shopType, two times,
 * two string lists, order and state. TemplList carries a list of these. The using line brings in
 * ShowItem from the show namespace, so consumeItem is encoded with the same contract as ShowBag
 * items.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using com.galvolor.plat.model.show;

namespace com.galvolor.plat.model.template
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name="TemplGoods")]
	public class TemplGoods : global::ProtoBuf.IExtensible
	{
		private global::ProtoBuf.IExtension extensionObject;
		public TemplGoods() {}
		
		/// <summary>
		/// An id of 0 matches the default and is omitted, so it decodes the same as an unset id.
		/// </summary>
		private int _id = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name="id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// iconId and iconPath are independent fields, and nothing here chooses one over the other.
		/// </summary>
		private int _iconId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name="iconId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int iconId
		{
			get { return _iconId; }
			set { _iconId = value; }
		}
		private string _iconPath = "";
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name="iconPath", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string iconPath
		{
			get { return _iconPath; }
			set { _iconPath = value; }
		}
		private string _name = "";
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name="name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// Null means no consumeItem and leaves tag 5 out. Readers must handle null after decoding.
		/// </summary>
		private ShowItem _consumeItem = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name="consumeItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public ShowItem consumeItem
		{
			get { return _consumeItem; }
			set { _consumeItem = value; }
		}
		private int _shopType = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name="shopType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int shopType
		{
			get { return _shopType; }
			set { _shopType = value; }
		}
		/// <summary>
		/// funcTime and validTime are longs with no unit fixed here. 0 is the default for both and
		/// is not sent.
		/// </summary>
		private long _funcTime = default(long);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name="funcTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long funcTime
		{
			get { return _funcTime; }
			set { _funcTime = value; }
		}
		/// <summary>
		/// Each string becomes its own tag-8 entry in list order. Decoding appends to this list
		/// rather than replacing it.
		/// </summary>
		private readonly List<string> _tag = new List<string>();
		[global::ProtoBuf.ProtoMember(8, Name="tag", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> tag
		{
			get { return _tag; }
		}
	
		/// <summary>
		/// remark works the same way as tag but under tag 9. The two lists are independent and may
		/// have different lengths.
		/// </summary>
		private readonly List<string> _remark = new List<string>();
		[global::ProtoBuf.ProtoMember(9, Name="remark", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<string> remark
		{
			get { return _remark; }
		}
	
		private string _photoPath = "";
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name="photoPath", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string photoPath
		{
			get { return _photoPath; }
			set { _photoPath = value; }
		}
		/// <summary>
		/// order is kept as given. This class does not sort goods by it.
		/// </summary>
		private int _order = default(int);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name="order", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int order
		{
			get { return _order; }
			set { _order = value; }
		}
		/// <summary>
		/// state is a plain int, not an enum, so any value passes through unchecked.
		/// </summary>
		private int _state = default(int);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name="state", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int state
		{
			get { return _state; }
			set { _state = value; }
		}
		private long _validTime = default(long);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name="validTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long validTime
		{
			get { return _validTime; }
			set { _validTime = value; }
		}
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
		}
	}
	
}
