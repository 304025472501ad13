/*
 * Reads and writes a binary message made of a 20-byte header of five little-endian 32-bit fields
 * followed by a body, using one byte buffer and one cursor, ipos, shared by every Read and Write
 * method. UnPack loads a received buffer, reads the header and then hands off to a stored Lua
 * function, which reads the body through the same cursor. Pack allocates a fresh buffer, writes
 * the header, lets Lua or the onUnPack delegate write the body, and then goes back to put the
 * total length in the first four bytes.
 */
using System;
using System.Text;
using UnityEngine;
using LuaInterface;

namespace Jalnetix.Net 
{
	public class DataBase
	{
		/// <summary>
		/// Five 4-byte header fields, read or written in that order by UnPack and Pack.
		/// </summary>
		public const int HEAD_LEN = 20;
		/// <summary>
		/// Body capacity, so Build and Pack allocate 20 + 2044 = 2064 bytes.
		/// </summary>
		public const int MAX_SEND_SIZE = 2044;
		/// <summary>
		/// Shared read/write cursor: each Read or Write method starts at ipos and moves it forward
		/// by the bytes it used.
		/// </summary>
		public int ipos;
		public byte[] bytes;

		private LuaFunction UnPackFunc;
		private LuaFunction PackFunc;

		public Header header = new Header();
		/// <summary>
		/// Called by PackBody with the buffer and the current cursor, and must return how many
		/// bytes it wrote, because that count is added to ipos.
		/// </summary>
		public System.Func<DataBase, int, int> onUnPack;

		public byte[] data
		{
			get
			{
				return bytes;
			}
		}

		public ushort len
		{
			get
			{
				// With the cursor at 0, such as after Build or a fresh UnPack buffer, the whole
				// buffer length is reported instead of the bytes used.
				return ipos == 0 ? (ushort)bytes.Length : (ushort)ipos;
			}
		}

		public int index 
		{
			get
			{
				return ipos;
			}
		}

		public uint mainID
		{
			get
			{
				return header.bMainID;
			}
			set
			{
				header.bMainID = value;
			}
		}

		public uint subID
		{
			get
			{
				return header.bAssistantID;
			}
			set
			{
				header.bAssistantID = value;
			}
		}

		/// <summary>
		/// The stored functions run once at most: UnPackBody and PackBody dispose and clear each
		/// one after calling it, so a reused object needs new handles.
		/// </summary>
		public void AddPackHandle( LuaFunction unpack, LuaFunction pack )
		{
			this.UnPackFunc = unpack;
			this.PackFunc = pack;
		}

		public virtual void UnPackBody()
		{
			if (UnPackFunc != null)
			{
				UnPackFunc.Call();
				UnPackFunc.Dispose();
				UnPackFunc = null;
			}
		}

		public void UnPack(byte[] bs)
		{
			// The cursor resets before the header reads, and the Lua body reader then starts at
			// offset 20.
			ipos = 0;
			bytes = bs;
			header.uMessageSize = ReadUInt();
			header.bMainID = ReadUInt();
			header.bAssistantID = ReadUInt();
			header.bHandleCode = ReadUInt();
			header.bReserve = ReadUInt();

			UnPackBody();
		}

		public virtual void PackBody()
		{
			if (PackFunc != null)
			{
				PackFunc.Call();
				PackFunc.Dispose();
				PackFunc = null;
			}
			if (onUnPack != null)
			{
				ipos += onUnPack(this, ipos);
			}
		}


		public void Build()
		{
			ipos = 0;
			bytes = new byte[HEAD_LEN + MAX_SEND_SIZE];
		}

		/// <summary>
		/// The size field at offset 0 is skipped at first and filled last, once the body length is
		/// known.
		/// </summary>
		public void Pack()
		{
			ipos = 0;
			bytes = new byte[HEAD_LEN + MAX_SEND_SIZE];
			ipos = 4;
			WriteUInt(header.bMainID);
			WriteUInt(header.bAssistantID);
			WriteUInt(header.bHandleCode);
			WriteUInt(header.bReserve);
			PackBody();
			// The length counts the whole message, including its own four bytes: a 10-byte body
			// gives 20 + 10 = 30.
			header.uMessageSize = (uint)ipos;
			int sendLen = ipos;
			ipos = 0;
			// Writing the length moves the cursor back to 4, not to the end of the message.
			WriteInt(sendLen);
		}

		public byte ReadByte () {
			byte value = bytes[ipos];
			ipos++;
			return value;
		}

		public byte[] ReadBytes(int len)
		{
			byte[] value = new byte[len];
			Array.Copy (bytes, ipos, value, 0, len);
			ipos += len;
			return value;
		}

		/// <summary>
		/// Every fixed-width reader here treats the wire as little-endian and reverses the bytes
		/// only on a big-endian host. If fewer than 4 bytes remain, Array.Copy throws and the
		/// cursor is not moved.
		/// </summary>
		public uint ReadUInt()
		{
			uint value = 0;
			byte[] dat = new byte[4];
			Array.Copy (bytes, ipos, dat, 0, 4);
			ipos += 4;
			if (!BitConverter.IsLittleEndian)
				Array.Reverse(dat);
			value = BitConverter.ToUInt32 (dat, 0);
			return value;
		}

		public uint[] ReadUInts(int len)
		{
			uint[] vs = new uint[len];
			for (int i = 0; i < len; i++)
			{
				vs[i] = ReadUInt();
			}
			return vs;
		}

		public ushort ReadUShort()
		{
			ushort value = 0;
			byte[] dat = new byte[2];
			Array.Copy (bytes, ipos, dat, 0, 2);
			ipos += 2;
			if (!BitConverter.IsLittleEndian)
				Array.Reverse(dat);
			value = BitConverter.ToUInt16 (dat, 0);
			return value;
		}

		public ushort[] ReadUShorts(int len)
		{
			ushort[] vs = new ushort[len];
			for (int i = 0; i < len; i++)
			{
				vs[i] = ReadUShort();
			}
			return vs;
		}

		public ulong ReadULong()
		{
			ulong value = 0;
			byte[] dat = new byte[8];
			Array.Copy (bytes, ipos, dat, 0, 8);
			ipos += 8;
			if (!BitConverter.IsLittleEndian)
				Array.Reverse(dat);
			value = BitConverter.ToUInt64 (dat, 0);
			return value;
		}

		public ulong[] ReadULongs(int len)
		{
			ulong[] vs = new ulong[len];
			for (int i = 0; i < len; i++)
			{
				vs[i] = ReadULong();
			}
			return vs;
		}

		/// <summary>
		/// Unlike ReadUInt, a failed read is logged and gives 0, with the cursor left where it was.
		/// </summary>
		public int ReadInt()
		{
		    try
		    {
			    int value = 0;
			    byte[] dat = new byte[4];
			    Array.Copy (bytes, ipos, dat, 0, 4);
			    ipos += 4;
			    if (!BitConverter.IsLittleEndian)
				    Array.Reverse(dat);
			    value = BitConverter.ToInt32 (dat, 0);
			    return value;
            }
		    catch (Exception ex)
		    {
		        Debug.LogError(ex.ToString());
		        return 0;
		    }
		}

		public int[] ReadInts(int len)
		{
			int[] vs = new int[len];
			for (int i = 0; i < len; i++)
			{
				vs[i] = ReadInt();
			}
			return vs;
		}

		public Int16 ReadInt16()
		{
			Int16 value = 0;
			byte[] dat = new byte[2];
			Array.Copy (bytes, ipos, dat, 0, 2);
			ipos += 2;
			if (!BitConverter.IsLittleEndian)
				Array.Reverse(dat);
			value = BitConverter.ToInt16 (dat, 0);
			return value;
		}

		public Int16 ReadShort()
		{
			return ReadInt16();
		}

		public Int16[] ReadShorts(int len)
		{
			Int16[] vs = new Int16[len];
			for (int i = 0; i < len; i++)
			{
				vs[i] = ReadShort();
			}
			return vs;
		}

        public Int64 ReadInt64()
        {
            try
            {
            Int64 value = 0;
            byte[] dat = new byte[8];
            Array.Copy(bytes, ipos, dat, 0, 8);
            ipos += 8;
            if (!BitConverter.IsLittleEndian)
                Array.Reverse(dat);
            value = BitConverter.ToInt64(dat, 0);

            return value;
        }
            catch (Exception ex)
            {
                Debug.LogError(ex.ToString());
                return 0;
            }
        }

		public Int64 ReadLong()
		{
			return ReadInt64();
		}

		public Int64[] ReadLongs(int len)
		{
			Int64[] vs = new Int64[len];
			for (int i = 0; i < len; i++)
			{
				vs[i] = ReadLong();
			}
			return vs;
		}

		/// <summary>
		/// The count comes in as an object, such as a number passed from Lua, and Convert.ToInt32
		/// turns it into an int.
		/// </summary>
		public int[] ReadIntAry(object value)
		{
			int count = Convert.ToInt32(value);
			int[] vs = new int[count];
			for (int i = 0; i < count; i++)
			{
				vs[i] = ReadInt();
			}
			return vs;
		}


		public Int64[] ReadInt64Ary(object value)
		{
			int count = Convert.ToInt32(value);
			Int64[] vs = new Int64[count];
			for (int i = 0; i < count; i++)
			{
				vs[i] = ReadInt64();
			}
			return vs;
		}

		public float ReadFloat()
		{
			float value = 0;
			byte[] dat = new byte[4];
			Array.Copy (bytes, ipos, dat, 0, 4);
			ipos += 4;
			if (!BitConverter.IsLittleEndian)
				Array.Reverse(dat);
			value = BitConverter.ToSingle (dat, 0);
			return value;
		}

		public float[] ReadFloats(int len)
		{
			float[] vs = new float[len];
			for (int i = 0; i < len; i++)
			{
				vs[i] = ReadFloat();
			}
			return vs;
		}

		public double ReadDouble()
		{
		    try
		    {
			    double value = 0;
			    byte[] dat = new byte[8];
			    Array.Copy(bytes, ipos, dat, 0, 8);
			    ipos += 8;
			    if (!BitConverter.IsLittleEndian)
				    Array.Reverse(dat);
			    value = BitConverter.ToDouble(dat, 0);
			    return value;
		    }
		    catch (Exception ex)
		    {
		        Debug.LogError(ex.ToString());
		        return 0;
		    }
		}

		public double[] ReadDoubles(int len)
		{
			double[] vs = new double[len];
			for (int i = 0; i < len; i++)
			{
				vs[i] = ReadDouble();
			}
			return vs;
		}

		public uint ReadUIntNum()
		{
			float value = ReadNumber(4);
			return Convert.ToUInt32(value);
		}

		public int ReadIntNum()
		{
			float value = ReadNumber(4);
			return Convert.ToInt32(value);
		}

		public Int16 ReadInt16Num()
		{
			float value = ReadNumber(2);
			return Convert.ToInt16(value);
		}

		public Int64 ReadInt64Num()
		{
			float value = ReadNumber(8);
			return Convert.ToInt64(value);
		}

		public float ReadFloatNum(int byteCount)
		{
			return ReadNumber(4);
		}

		public double ReadDoubleNum()
		{
			float value = ReadNumber(8);
			return Convert.ToDouble(value);
		}

		/// <summary>
		/// Builds an unsigned little-endian value one byte at a time. Bytes 0x01, 0x02 give 1 +
		/// 2·256 = 513. The sum is held in a float, so large 4- or 8-byte values are rounded before
		/// the callers above convert them.
		/// </summary>
		public float ReadNumber(int byteCount)
		{
			float value = 0f;
			for (int i = 0; i < byteCount; i++)
			{
				value += this.ReadByte() * Mathf.Pow(256, i);
			}
			return value;
		}

		public string ReadString(object value)
		{
			int valueCount = Convert.ToInt32(value);
			try
			{
				string text = string.Empty;
				byte[] dat = new byte[valueCount];
				Array.Copy (bytes, ipos, dat, 0, valueCount);
				ipos += valueCount;
				// Trailing NULs are trimmed first, then the text is cut at the first NUL left. For
				// bytes "AB\0C\0\0" the trim gives "AB\0C" and the cut gives "AB". A NUL at index
				// 0 is not cut, because n must be above 0.
				text = Encoding.GetEncoding("GB2312").GetString(dat).TrimEnd('\0');
				int n = text.IndexOf('\0');
				if (n >0)
				{
					text = text.Substring(0, n);
				}
				return text;
			}
			catch(Exception ex) 
			{
				Debug.LogError(ex.ToString());
				return string.Empty;
			}
		}

		/// <summary>
		/// 读取定长字符串,只能读完整的，不管如果读完之后不是整字，按整字读
		/// </summary>
		/// <returns>The read string.</returns>
		/// <param name="len">Length.</param>
		public string AutoReadString(int len)
		{
			// Clamps to the bytes left: with a 100-byte buffer, ipos 90 and len 32, only 10 bytes
			// are read.
			int readLen = bytes.Length - ipos;
			readLen = readLen>len ? len : readLen;
			return ReadString(readLen);
		}

		public string[] ReadStrings(int count, int len)
		{
			string[] vs = new string[count];
			for (int i = 0; i < count; i++)
			{
				vs[i] = AutoReadString(len);
			}
			return vs;
		}

		/// <summary>
		/// The conversion runs outside the try, so a value that does not fit a byte throws. Only a
		/// write past the end is logged, and then the cursor stays put.
		/// </summary>
		public void WriteByte ( object arg )  {
			byte value = Convert.ToByte (arg);
			try
			{
				bytes[ipos] = value;
				ipos++;
			}
			catch(Exception ex)
			{
				Debug.LogError(ex.ToString());
			}
		}

		public void WriteBytes (byte[] value) {
			Array.Copy (value, 0, bytes, ipos, value.Length);
			ipos += value.Length;
		}

		public void WriteBytes(byte[] value, int len)
		{
			int copyLen = len > value.Length ? value.Length : len;
			Array.Copy(value, 0, bytes, ipos, copyLen);
			// The cursor moves by the full field width even when the source is shorter, so the
			// rest of the field keeps what the buffer held, which is zeros in a fresh buffer.
			ipos += len;
		}
		
		public void WriteInt (object arg) {
			int value = Convert.ToInt32 (arg);
			byte[] dat = BitConverter.GetBytes (value);
			if (!BitConverter.IsLittleEndian)
				Array.Reverse(dat);
			Array.Copy (dat, 0, bytes, ipos, 4);
			ipos += 4;
		}

		public void WriteShort( Int16 value )
		{
			WriteInt16( value );
		}

		public void WriteInt16( Int16 value )
		{
			byte[] dat = BitConverter.GetBytes (value);
			if (!BitConverter.IsLittleEndian)
				Array.Reverse(dat);
			Array.Copy (dat, 0, bytes, ipos, 2);
			ipos += 2;
		}

		/// <summary>
		/// Copies the int in host byte order with no endian swap, unlike WriteInt.
		/// </summary>
		public void ReWriteInt(object arg)
		{
			int value = Convert.ToInt32(arg);
			byte[] dat = BitConverter.GetBytes(value);
			Array.Copy(dat, 0, bytes, ipos, 4);
			ipos += 4;
		}

		public void ReWriteInt16(object arg)
		{
			Int16 value = Convert.ToInt16(arg);
			byte[] dat = BitConverter.GetBytes(value);
			Array.Copy(dat, 0, bytes, ipos, 2);
			ipos += 2;
		}

		public void WriteInt64(Int64 value)
		{
			byte[] dat = BitConverter.GetBytes(value);
			if (!BitConverter.IsLittleEndian)
				Array.Reverse(dat);
			Array.Copy(dat, 0, bytes, ipos, 8);
			ipos += 8;
		}

		public void WriteLong(Int64 value)
		{
			WriteInt64(value);
		}

		/// <summary>
		/// Here the conversion is inside the try, so a bad argument is also just logged, and
		/// nothing is written.
		/// </summary>
		public void WriteFloat(object arg)
		{
			try
			{
				float value = Convert.ToSingle(arg);
				byte[] dat = BitConverter.GetBytes(value);
				if (!BitConverter.IsLittleEndian)
					Array.Reverse(dat);
				Array.Copy(dat, 0, bytes, ipos, 4);
				ipos += 4;
			}
			catch(Exception ex)
			{
				Debug.LogError(ex.ToString());
			}
		}

		public void WriteDouble(object arg)
		{
			double value = Convert.ToDouble(arg);
			try
			{
				byte[] dat = BitConverter.GetBytes(value);
				if (!BitConverter.IsLittleEndian)
					Array.Reverse(dat);
				Array.Copy(dat, 0, bytes, ipos, 8);
				ipos += 8;
			}
			catch(Exception ex)
			{
				Debug.LogError(ex.ToString());
			}
		}

		public void WriteUInt(object arg)
		{
			uint value = Convert.ToUInt32(arg);
			try
			{
				byte[] dat = BitConverter.GetBytes(value);
				if (!BitConverter.IsLittleEndian)
					Array.Reverse(dat);
				Array.Copy(dat, 0, bytes, ipos, 4);
				ipos += 4;
			}
			catch(Exception ex)
			{
				Debug.LogError(ex.ToString());
			}
		}

		/// <summary>
		/// Same behaviour as WriteString below: the GB2312 bytes are copied and the cursor moves by
		/// the declared field length.
		/// </summary>
		public void WriteSting(object arg, object len)
		{
			string value = Convert.ToString(arg);
			int fieldLen = Convert.ToInt32(len);
			try
			{
				byte[] dat = Encoding.GetEncoding("GB2312").GetBytes(value);
				Array.Copy(dat, 0, bytes, ipos, dat.Length);
				ipos += fieldLen;
			}
			catch(Exception ex)
			{
				Debug.LogError(ex.ToString());
			}
		}

		public void WriteString(object arg, object len)
		{
			string value = Convert.ToString(arg);
			int fieldLen = Convert.ToInt32(len);
			try
			{
				byte[] dat = Encoding.GetEncoding("GB2312").GetBytes(value);
				Array.Copy(dat, 0, bytes, ipos, dat.Length);
				// The cursor moves by fieldLen, not by the encoded length, so short strings are
				// padded by whatever the buffer already held at those bytes.
				ipos += fieldLen;
			}
			catch(Exception ex)
			{
				Debug.LogError(ex.ToString());
			}
		}

		public void WriteUShort(ushort value)
		{
			byte[] dat = BitConverter.GetBytes(value);
			if (!BitConverter.IsLittleEndian)
				Array.Reverse(dat);
			Array.Copy(dat, 0, bytes, ipos, 2);
			ipos += 2;
		}

		public void WriteULong(ulong value)
		{
			byte[] dat = BitConverter.GetBytes(value);
			if (!BitConverter.IsLittleEndian)
				Array.Reverse(dat);
			Array.Copy(dat, 0, bytes, ipos, 8);
			ipos += 8;
		}

		public void Pad ( object arg )  {
		}

		/// <summary>
		/// Sets an absolute offset in the buffer rather than skipping forward by a count.
		/// </summary>
		public void SkipTo ( object arg )  {
			ipos = Convert.ToInt32(arg);
		}
	}
}
