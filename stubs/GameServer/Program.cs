// Stand-in for the game's TCP server: the 20-byte header framing of Jalnetix.Net; tests the link, then echoes.
//
// Usage: GameServer PORT   (listens on 127.0.0.1:PORT)
// A packet is a header of five little-endian uint32 (total size including the header, main id, assistant id,
// handle code, reserve) and then size - 20 body bytes (0..2044). On connect the server sends the connection
// test (main 1 / assistant 1, header only); the client's answer (ASS_NET_TEST, also main 1 / assistant 1) is
// counted and not echoed; every other packet goes back to its sender unchanged. A bad size closes the link.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Stubs
{
    public class GameServer
    {
        public const int HeadLen = 20, MaxBody = 2044;

        TcpListener listener;
        readonly List<TcpClient> clients = new List<TcpClient>();
        int answers;

        /// <summary>Where it writes what it does (the console by default).</summary>
        public Action<string> Log = Console.WriteLine;

        /// <summary>The port it listens on (the free one it picked when started with port 0).</summary>
        public int Port { get; private set; }

        /// <summary>Clients connected now.</summary>
        public int ClientCount { get { lock (clients) return clients.Count; } }

        /// <summary>Answers to the connection test received so far.</summary>
        public int TestAnswers { get { return Volatile.Read(ref answers); } }

        /// <summary>Listens on 127.0.0.1:port (0: a free port).</summary>
        public void Start(int port)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(Accept) { IsBackground = true, Name = "GameServer" }.Start();
        }

        /// <summary>Stops listening and closes every connection (the clients see the server close).</summary>
        public void Stop()
        {
            if (listener == null) return;
            listener.Stop();
            listener = null;
            lock (clients)
            {
                foreach (var c in clients) c.Close();
                clients.Clear();
            }
        }

        /// <summary>Writes raw bytes to every connected client (a packet, or a piece of one).</summary>
        public void Send(byte[] bytes)
        {
            lock (clients)
                foreach (var c in clients) Write(c, bytes, bytes.Length);
        }

        /// <summary>A header-only packet's bytes, or a header with body, in the wire layout.</summary>
        public static byte[] Packet(uint main, uint assistant, byte[] body = null, uint handleCode = 0, uint reserve = 0)
        {
            int n = body == null ? 0 : body.Length;
            var b = new byte[HeadLen + n];
            uint[] h = { (uint)(HeadLen + n), main, assistant, handleCode, reserve };
            for (int i = 0; i < 5; i++) BinaryPrimitives.WriteUInt32LittleEndian(new Span<byte>(b, i * 4, 4), h[i]);
            if (n > 0) Array.Copy(body, 0, b, HeadLen, n);
            return b;
        }

        void Accept()
        {
            var l = listener;
            while (true)
            {
                TcpClient c;
                string from;   // read before Stop can close c
                try { c = l.AcceptTcpClient(); c.NoDelay = true; from = "" + c.Client.RemoteEndPoint; } catch (Exception) { return; }
                lock (clients) clients.Add(c);
                Log("GameServer: client connected from " + from);
                Write(c, Packet(1, 1), HeadLen);
                new Thread(() => Serve(c)) { IsBackground = true, Name = "GameServer client" }.Start();
            }
        }

        void Serve(TcpClient c)
        {
            var buf = new byte[HeadLen + MaxBody];
            try
            {
                var s = c.GetStream();
                while (Read(s, buf, 0, HeadLen))
                {
                    uint size = U(buf, 0), main = U(buf, 4), assistant = U(buf, 8);
                    long body = (long)size - HeadLen;
                    if (body < 0 || body > MaxBody)
                    {
                        Log("GameServer: bad packet size " + size + ", closing the link");
                        break;
                    }
                    if (!Read(s, buf, HeadLen, (int)body)) break;
                    if (main == 1 && assistant == 1)
                    {
                        Interlocked.Increment(ref answers);
                        Log("GameServer: connection test answered");
                        continue;
                    }
                    Log("GameServer: echo main " + main + " assistant " + assistant + ", " + body + " body bytes");
                    Write(c, buf, (int)size);
                }
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException || e is InvalidOperationException) { }
            lock (clients) clients.Remove(c);
            c.Close();
            Log("GameServer: client gone");
        }

        static bool Read(Stream s, byte[] buf, int offset, int count)
        {
            while (count > 0)
            {
                int n = s.Read(buf, offset, count);
                if (n < 1) return false;
                offset += n;
                count -= n;
            }
            return true;
        }

        static uint U(byte[] b, int at)
        {
            return BinaryPrimitives.ReadUInt32LittleEndian(new ReadOnlySpan<byte>(b, at, 4));
        }

        static void Write(TcpClient c, byte[] bytes, int count)
        {
            try
            {
                lock (c) c.GetStream().Write(bytes, 0, count);
            }
            catch (Exception e) when (e is IOException || e is SocketException || e is ObjectDisposedException || e is InvalidOperationException) { }
        }
    }

    static class Program
    {
        static void Main(string[] args)
        {
            int port = 0;
            if (args.Length < 1 || !int.TryParse(args[0], out port))
            {
                Console.WriteLine("usage: GameServer PORT");
                Environment.Exit(2);
            }
            var server = new GameServer();
            server.Start(port);
            Console.WriteLine("GameServer: listening on 127.0.0.1:" + server.Port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
