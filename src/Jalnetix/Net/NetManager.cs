using System.Collections.Generic;

namespace Jalnetix.Net
{
    /// <summary>
    /// The packets of one ClientSocket. Socket threads queue a copy of each packet (the socket goes
    /// on reusing its buffer); the main thread offers each queued packet to the handlers in the order
    /// they were added, stopping at the first that handles it.
    /// </summary>
    public class NetManager
    {
        public ClientSocket cs;
        private List<IHandler> mHandlers = new List<IHandler>();
        private Queue<NetPacket> mPackets = new Queue<NetPacket>();

        public NetManager(ClientSocket cs)
        {
            this.cs = cs;
        }

        public void AddHandler(IHandler handler)
        {
            mHandlers.Add(handler);
        }

        public void RemoveHandler(IHandler handler)
        {
            mHandlers.Remove(handler);
        }

        public void AddPacket(NetPacket packet)
        {
            lock (mPackets) mPackets.Enqueue(new NetPacket(packet));
        }

        public NetPacket GetPacket()
        {
            lock (mPackets) return mPackets.Count > 0 ? mPackets.Dequeue() : null;
        }

        public void OnUpdate()
        {
            Handler();
        }

        public void Handler()
        {
            NetPacket packet;
            while ((packet = GetPacket()) != null)
            {
                for (int i = 0; i < mHandlers.Count; i++)
                {
                    if (mHandlers[i].Handler(packet)) break;
                }
            }
        }

        public void Clear()
        {
            lock (mPackets) mPackets.Clear();
        }
    }
}
