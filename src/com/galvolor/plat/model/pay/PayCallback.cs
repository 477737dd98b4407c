/*
 * Protobuf-net message carrying the fields of a payment notification: thirteen strings at tags 1
 * to 6 and 8 to 14, and one float, receiptMoney, at tag 7. Every string starts as the empty
 * string, which equals its DefaultValue, so it is skipped when written; an unset field and an
 * explicitly empty one therefore decode the same way. All tags are below 16, so each field key
 * takes a single byte on the wire. Members are plain get/set pairs with no validation or
 * conversion.
 */
using System;
using com.galvolor.plat.model.pay;
namespace com.galvolor.plat.model.pay
{
  
  [Serializable, ProtoBuf.ProtoContractAttribute(Name=@"PayCallback")]
  public partial class PayCallback : ProtoBuf.IExtensible
  {
    /// <summary>
    /// A tag 1 string uses wire type 2, so its key byte is 0x0A, followed by a varint length and
    /// the UTF-8 bytes.
    /// </summary>
    private string _payChannel = "";
    [ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"payChannel", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string payChannel
    {
      get { return _payChannel; }
      set { _payChannel = value; }
    }
    private string _appId = "";
    [ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"appId", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string appId
    {
      get { return _appId; }
      set { _appId = value; }
    }
    private string _sellerCode = "";
    [ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"sellerCode", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string sellerCode
    {
      get { return _sellerCode; }
      set { _sellerCode = value; }
    }
    private string _tradeStatus = "";
    [ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"tradeStatus", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string tradeStatus
    {
      get { return _tradeStatus; }
      set { _tradeStatus = value; }
    }
    private string _orderCode = "";
    [ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"orderCode", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string orderCode
    {
      get { return _orderCode; }
      set { _orderCode = value; }
    }
    private string _goodsName = "";
    [ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"goodsName", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string goodsName
    {
      get { return _goodsName; }
      set { _goodsName = value; }
    }
    /// <summary>
    /// FixedSize keeps receiptMoney as a 4-byte IEEE 754 float under wire type 5, key byte 0x3D. A
    /// value of 0 is omitted, and a value such as 0.1 is stored only to float precision.
    /// </summary>
    private float _receiptMoney = default(float);
    [ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"receiptMoney", DataFormat = ProtoBuf.DataFormat.FixedSize)]
    [System.ComponentModel.DefaultValue(default(float))]
    public float receiptMoney
    {
      get { return _receiptMoney; }
      set { _receiptMoney = value; }
    }
    private string _channelTradeCode = "";
    [ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"channelTradeCode", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string channelTradeCode
    {
      get { return _channelTradeCode; }
      set { _channelTradeCode = value; }
    }
    private string _playerPayCode = "";
    [ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"playerPayCode", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string playerPayCode
    {
      get { return _playerPayCode; }
      set { _playerPayCode = value; }
    }
    private string _sellerReceiptCode = "";
    [ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"sellerReceiptCode", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string sellerReceiptCode
    {
      get { return _sellerReceiptCode; }
      set { _sellerReceiptCode = value; }
    }
    /// <summary>
    /// sign is stored and sent exactly as it was set, like the other strings; nothing in this class
    /// derives or compares it.
    /// </summary>
    private string _sign = "";
    [ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"sign", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string sign
    {
      get { return _sign; }
      set { _sign = value; }
    }
    private string _nonceStr = "";
    [ProtoBuf.ProtoMemberAttribute(12, IsRequired = false, Name=@"nonceStr", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string nonceStr
    {
      get { return _nonceStr; }
      set { _nonceStr = value; }
    }
    /// <summary>
    /// playerId is a string here, while other messages in this model use int ids.
    /// </summary>
    private string _playerId = "";
    [ProtoBuf.ProtoMemberAttribute(13, IsRequired = false, Name=@"playerId", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string playerId
    {
      get { return _playerId; }
      set { _playerId = value; }
    }
    /// <summary>
    /// payTime is kept as text, not a date type, so its format is whatever the sender wrote; tag 14
    /// gives it key byte 0x72.
    /// </summary>
    private string _payTime = "";
    [ProtoBuf.ProtoMemberAttribute(14, IsRequired = false, Name=@"payTime", DataFormat = ProtoBuf.DataFormat.Default)]
    [System.ComponentModel.DefaultValue("")]
    public string payTime
    {
      get { return _payTime; }
      set { _payTime = value; }
    }
    /// <summary>
    /// Keeps fields from the stream whose tags this class does not declare, so a round trip through
    /// this type does not drop them.
    /// </summary>
    private ProtoBuf.IExtension extensionObject;
    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      { return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
