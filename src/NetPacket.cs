using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 网络消息: opcode, a short param (the error code of an error-marked reply) and the protobuf body.
/// </summary>
public class NetPacket
{
    public short Opcode { get; set; }
    public short Param { get; set; }
    internal bool error;
    internal byte[] body;

    /// <summary>
    /// The body as T; null when the body is empty or does not parse.
    /// </summary>
    public T getBody<T>(object extra = null) where T : class
    {
        if (body == null || body.Length == 0) return null;
        try
        {
            return ProtoBuf.Serializer.Deserialize<T>(new MemoryStream(body));
        }
        catch (Exception e)
        {
            Debug.LogError("NetPacket " + Opcode + ": body is not a " + typeof(T).Name + ": " + e.Message);
            return null;
        }
    }
}
