namespace Jalnetix.Net
{
    /// <summary>
    /// Takes the packets a NetManager receives; true means the packet was handled.
    /// </summary>
    public interface IHandler
    {
        bool Handler(NetPacket packet);
    }
}
