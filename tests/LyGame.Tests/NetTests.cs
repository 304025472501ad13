using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Jalnetix;
using Jalnetix.Net;
using LuaFramework;
using Xunit;

// J5: the lobby link (GameHall) and a game link (GameClient) from Lua: ClientSocket frames what the
// server sends, NetManager queues it and offers it on the main thread to CMDHandler (Lua OnHandler)
// and the handlers after it; disconnects reach Lua's OnBreakConnected, the back key OnBtnReturnKeyClick.
public class NetTests : IDisposable
{
    readonly Stubs.GameServer server = new Stubs.GameServer { Log = s => { } };

    public void Dispose()
    {
        server.Stop();
    }

    /// <summary>Takes every packet it is offered and handles it.</summary>
    class Recorder : IHandler
    {
        public readonly List<NetPacket> got = new List<NetPacket>();
        public bool Handler(NetPacket packet)
        {
            got.Add(packet);
            return true;
        }
    }

    // Socket threads need real time between frames.
    static bool Until(Func<bool> condition)
    {
        return TestEngine.StepUntil(() => { Thread.Sleep(1); return condition(); }, 5000);
    }

    const string Hall = @"
local hall
GameHall = { breaks = 0 }
function GameHall.Open() Jalnetix.GameHall.Create() end
function GameHall.Awake(h) hall = h end
function GameHall.Connect(port) GameHall.port = port return hall:ConnectToServer('127.0.0.1', port, 'GameHall') end
function GameHall.Break() hall:BreakConnect() end
function GameHall.OnHandler(p)
  if p.header.bMainID == 1 and p.header.bAssistantID == 1 then
    local t = hall:CreateNewData()
    t.mainID, t.subID = 1, 1
    hall:SendPro(t)
    return true
  end
  if p.header.bMainID == 9 then return false end
  local d = hall:CreateNewData()
  d:AddPackHandle(function() GameHall.got = { d.mainID, d.subID, d:ReadInt(), d:ReadString(8) } end, function() end)
  d:UnPack(p.bytes)
  return true
end
function GameHall.Send(main, value, text)
  local d = hall:CreateNewData()
  d.mainID, d.subID = main, 2
  d.onUnPack = function(db, pos) db:WriteInt(value) db:WriteString(text, 8) return 12 end
  hall:SendPro(d)
end
-- A drop is retried once.
function GameHall.OnBreakConnected()
  GameHall.breaks = GameHall.breaks + 1
  if GameHall.breaks == 1 then hall:ConnectToServer('127.0.0.1', GameHall.port, 'GameHall') end
end
function GameHall.OnBtnReturnKeyClick() GameHall.backs = (GameHall.backs or 0) + 1 end
function GameHall.State() return GameHall.got, GameHall.breaks, Game.got, Game.breaks, GameHall.backs end

Game = { breaks = 0 }
function Game.Open(port)
  Game.port = port
  Game.client = Jalnetix.GameClient.Create('Game', '127.0.0.1', port)
  return Game.client
end
function Game.OnHandler(p)
  local d = Jalnetix.Net.DataBase.New()
  if p.header.bMainID == 1 then
    d.mainID, d.subID = 20, 3
    d:Build()
    d:WriteInt(777)
    Game.client:SendData(d)
    return true
  end
  d:AddPackHandle(function() Game.got = { d.mainID, d.subID, d:ReadInt() } end, function() end)
  d:UnPack(p.bytes)
  return true
end
function Game.OnBreakConnected()
  Game.breaks = Game.breaks + 1
  if Game.breaks == 1 then Game.client:Connect('127.0.0.1', Game.port) end
end
";

    /// <summary>Runs Hall.lua, opens the lobby link from Lua and connects it to the server.</summary>
    GameHall OpenLobby()
    {
        LuaTests.Lua(("Hall.lua", Hall)).DoFile("Hall");
        server.Start(0);
        Util.CallMethod("GameHall", "Open");
        TestEngine.Step();
        Assert.Equal(true, Util.CallMethod("GameHall", "Connect", server.Port)[0]);
        Assert.True(Until(() => server.TestAnswers == 1));
        return UnityEngine.GameObject.Find("GameHall").GetComponent<GameHall>();
    }

    static object State(int i)
    {
        return Util.CallMethod("GameHall", "State")[i];
    }

    [Fact]
    public void LuaTalksToTheServerOverTheLobbyAndAGameLink()
    {
        GameHall hall = OpenLobby();
        // A handler after CMDHandler sees only what Lua's OnHandler leaves (returns false for).
        var after = new Recorder();
        hall.client.netManager.AddHandler(after);

        Util.CallMethod("GameHall", "Send", 5, 123456, "lobby");
        Util.CallMethod("GameHall", "Send", 9, 1, "skip");
        Assert.True(Until(() => after.got.Count == 1));
        Assert.Equal(new object[] { 5.0, 2.0, 123456.0, "lobby" }, ((LuaInterface.LuaTable)State(0)).ToArray());
        Assert.Equal(9u, after.got[0].header.bMainID);

        Util.CallMethod("Game", "Open", server.Port);
        Assert.True(Until(() => State(2) != null));
        Assert.Equal(new object[] { 20.0, 3.0, 777.0 }, ((LuaInterface.LuaTable)State(2)).ToArray());

        // The back key (Escape) reaches the lobby's Lua once per press.
        UnityEngine.Input.SetKey(UnityEngine.KeyCode.Escape, true);
        TestEngine.Step(3);
        Assert.Equal(1.0, State(4));
    }

    // Lua hears of a link the server closes and of a refused connect, also one it retries from
    // OnBreakConnected, but not of a break it asked for.
    [Fact]
    public void OnBreakConnectedReachesLuaForDropsItDidNotAskFor()
    {
        OpenLobby();
        Util.CallMethod("Game", "Open", server.Port);
        Assert.True(Until(() => State(2) != null));

        Util.CallMethod("GameHall", "Break");
        server.Stop();
        // The game link: closed by the server, then its retry refused.
        Assert.True(Until(() => (double)State(3) == 2));
        TestEngine.Step(30);
        Assert.Equal(0.0, State(1));

        // The refusal comes later, on the socket thread, so the connect first returns true.
        Assert.Equal(true, Util.CallMethod("GameHall", "Connect", server.Port)[0]);
        Assert.True(Until(() => (double)State(1) == 2));
    }

    // What the server sends reaches the handlers packet by packet, whatever pieces it comes in: a
    // header-only packet at once, a header and a body in pieces joined; every queued packet keeps
    // its own bytes though the socket reuses its buffer. A body length out of range ends the link.
    [Fact]
    public void ReceiveJoinsPiecesAndEndsAtABodyLengthOutOfRange()
    {
        TestEngine.Reset();
        server.Start(0);
        var cs = new ClientSocket();
        var got = new Recorder();
        cs.netManager.AddHandler(got);
        string dropped = null;
        cs.DisconnnectEvent += s => dropped = s;
        cs.Connect("127.0.0.1", server.Port);
        Assert.True(Until(() => server.ClientCount == 1 && cs.connectStatus));

        byte[] body = Enumerable.Range(0, 100).Select(b => (byte)b).ToArray();
        byte[] pieces = Stubs.GameServer.Packet(30, 4, body);
        foreach (var (from, count) in new[] { (0, 12), (12, 8 + 60), (80, 40) })
        {
            server.Send(pieces.Skip(from).Take(count).ToArray());
            Thread.Sleep(50);
        }
        server.Send(Stubs.GameServer.Packet(7, 7));
        Assert.True(Until(() => { cs.netManager.Handler(); return got.got.Count == 3; }));
        Assert.Equal(new[] { (1u, 1u, 0), (30u, 4u, 100), (7u, 7u, 0) }, got.got.Select(p => (p.header.bMainID, p.header.bAssistantID, p.bodyLenght)));
        Assert.Equal(body, got.got[1].bytes.Skip(20).Take(100));

        byte[] bad = Stubs.GameServer.Packet(8, 1);
        bad[0] = 20 + 1; bad[1] = 8;  // a body of 2049 bytes, past the buffer's 2044
        server.Send(bad);
        server.Send(Stubs.GameServer.Packet(9, 9));
        Assert.True(Until(() => dropped != null));
        Thread.Sleep(50);
        cs.netManager.Handler();
        Assert.Contains("2049", dropped);
        Assert.Equal(3, got.got.Count);
        cs.CloseConnect();
    }
}
