/*
 * Checks the network codec from both sides: a Lua script drives DataBase and NetPacket through
 * their wraps, and C# builds the same packets directly. Values are written through one DataBase's
 * unpack callback, packed, then read back in the same order by another DataBase's pack handler.
 */
using System;
using System.Linq;
using System.Text;
using Jalnetix.Net;
using LuaFramework;
using LuaInterface;
using Xunit;

// J4: DataBase, Header, NetPacket and ASS_NET_TEST, from Lua through their wraps and from C#.
public class DataBaseTests
{
    /// <summary>
    /// onUnPack returns the number of bytes it wrote (d.ipos - pos). The reading handler must call
    /// its readers in the order the values were written, and it reads the two rewrites back with
    /// the plain readers.
    /// </summary>
    const string Codec = @"
Codec = {}
local DataBase, NetPacket = Jalnetix.Net.DataBase, Jalnetix.Net.NetPacket
function Codec.RoundTrip()
  local out = DataBase.New()
  out.mainID, out.subID = 3, 9
  out.onUnPack = function(d, pos)
    d:WriteByte(200) d:WriteBytes('AB') d:WriteShort(-1234) d:WriteInt16(4321) d:ReWriteInt16(-7)
    d:WriteUShort(65000) d:WriteInt(-123456789) d:ReWriteInt(77) d:WriteUInt(4000000000)
    d:WriteLong(-9007199254740993) d:WriteInt64(1234567890123) d:WriteULong(1099511627776)
    d:WriteFloat(1.25) d:WriteDouble(-2.5e-3) d:WriteString('麻将ab', 10) d:WriteSting('xy', 4)
    return d.ipos - pos
  end
  out:Pack()
  local back, got = DataBase.New(), nil
  back:AddPackHandle(function()
    got = { back:ReadByte(), back:ReadBytes(2), back:ReadShort(), back:ReadInt16(), back:ReadInt16(),
      back:ReadUShort(), back:ReadInt(), back:ReadInt(), back:ReadUInt(),
      back:ReadLong(), back:ReadInt64(), back:ReadULong(),
      back:ReadFloat(), back:ReadDouble(), back:ReadString(10), back:AutoReadString(4) }
  end, function() end)
  back:UnPack(out.data)
  return tostring(back.header.uMessageSize), tostring(back.mainID), tostring(back.subID), got   -- as a label shows them
end
function Codec.Header(bytes)
  local np = NetPacket.New()
  np.bytes = bytes
  np:getHeader()
  local copy = NetPacket.New(np)
  return np.header.bMainID, np.header.bAssistantID, np.bodyLenght, copy.header.uMessageSize
end
";

    [Fact]
    public void EveryWriteReadsBackTheSameFromLuaThroughPackAndUnPack()
    {
        LuaTests.Lua(("Codec.lua", Codec)).DoFile("Codec");
        object[] r = Util.CallMethod("Codec", "RoundTrip");
        // 93 is the 20-byte header plus a 73-byte body. The plain writes take 67 bytes
        // (1+2+2+2+2+4+4+8+8+8+4+8+10+4), and the two rewrites add 2 and 4 more.
        Assert.Equal(new object[] { "93", "3", "9" }, r.Take(3));
        object[] got = ((LuaTable)r[3]).ToArray();
        // Numbers come back from Lua as doubles, except -9007199254740993. That value is one
        // beyond -2^53, so a double can't hold it, and it comes back as a long.
        Assert.Equal(new object[] { 200.0, new byte[] { 65, 66 }, -1234.0, 4321.0, -7.0, 65000.0, -123456789.0, 77.0,
            4000000000.0, -9007199254740993L, 1234567890123.0, 1099511627776.0, 1.25, -2.5e-3, "麻将ab", "xy" }, got);
    }

    // A packet's header from its first 20 bytes, from Lua and from C#; the copy keeps the header and
    // its own buffer.
    [Fact]
    public void NetPacketReadsItsHeaderAndCopiesItself()
    {
        var sent = new ASS_NET_TEST();
        sent.Pack();
        Assert.Equal(20u, sent.header.uMessageSize);
        // The packet is built by hand: uMessageSize is set to 52, and bytes 4 to 19 come from the
        // packed test message. Its IDs are therefore 1 and 1, and its body length is 52 - 20 = 32.
        byte[] bytes = new byte[2064];
        Array.Copy(BitConverter.GetBytes(52u), 0, bytes, 0, 4);
        Array.Copy(sent.bytes, 4, bytes, 4, 16);

        LuaTests.Lua(("Codec.lua", Codec)).DoFile("Codec");
        Assert.Equal(new object[] { 1.0, 1.0, 32.0, 52.0 }, Util.CallMethod("Codec", "Header", bytes));

        var np = new NetPacket { bytes = bytes };
        np.getHeader();
        var copy = new NetPacket(np);
        // Changing the source after the copy is made shows that the copy keeps its own buffer:
        // copy.bytes[4] stays 1.
        bytes[4] = 9;
        Assert.Equal(new uint[] { 52, 1, 1, 0, 0 }, new[] { copy.header.uMessageSize, copy.header.bMainID,
            copy.header.bAssistantID, copy.header.bHandleCode, copy.header.bReserve });
        Assert.Equal(1, copy.bytes[4]);
        Assert.Equal(32, copy.bodyLenght);
    }

    // The Lua unpack handler is one-shot: a second UnPack reads the header only.
    [Fact]
    public void TheLuaUnpackHandlerRunsForOneMessageOnly()
    {
        var lua = LuaTests.Lua(("Once.lua", @"
Once = { n = 0 }
function Once.Add(db) db:AddPackHandle(function() Once.n = Once.n + 1 end, function() end) end
function Once.Count() return Once.n end"));
        lua.DoFile("Once");
        var db = new DataBase();
        Util.CallMethod("Once", "Add", db);
        var msg = new ASS_NET_TEST();
        msg.Pack();
        db.UnPack(msg.bytes);
        // The second UnPack still reads the header, so mainID is 1, but the handler count stays at
        // 1.
        db.UnPack(msg.bytes);
        Assert.Equal(1u, db.mainID);
        Assert.Equal(new object[] { 1.0 }, Util.CallMethod("Once", "Count"));
    }
}
