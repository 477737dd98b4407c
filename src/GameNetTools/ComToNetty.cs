/// <summary>
/// Handler delegates that take a NetPacket, plus a short-backed enum of socket connection kinds.
/// </summary>
public delegate void MessageListener(NetPacket packet);

public enum SocketConnectTypes : short
{
    NoConnect = 0,
    Hall = 1,
    Game = 2
}

namespace GameNetTools
{
    public delegate void ReceiveCallBack(NetPacket packet);
}
