/*
 * Holds one packet buffer sized for a 20-byte header plus up to 2044 body bytes, and parses the
 * header from the start of that buffer. getHeader reads five 32-bit values in little-endian order
 * and works out the body length from the first. The copy constructor clones the header, socket,
 * buffer and read state into a new byte array, so the copy does not share the original buffer.
 */
using UnityEngine;
using System;
using System.Net.Sockets;

namespace Jalnetix.Net
{
    public class NetPacket
    {

        public const int HEAD_LEN = 20;
        public const int MAX_SEND_SIZE = 2044;

        public byte[] bytes { set; get; }
        /// <summary>
        /// The socket.
        /// </summary>
        public Socket socket;

        /// <summary>
        /// 包头已经读取的部分
        /// </summary>
        public int readLength { set; get; }

        /// <summary>
        /// 包体的长度
        /// </summary>
        public int bodyLenght { set; get; }
        private int ipos = 0;

        public Header header = new Header();

        public NetPacket()
        {
            readLength = 0;
            bytes = new byte[MAX_SEND_SIZE + HEAD_LEN];
        }
        public NetPacket(NetPacket np)
        {
            header.uMessageSize = np.header.uMessageSize;
            header.bMainID = np.header.bMainID;
            header.bAssistantID = np.header.bAssistantID;
            header.bHandleCode = np.header.bHandleCode;
            header.bReserve = np.header.bReserve;
            socket = np.socket;
            bytes = new byte[MAX_SEND_SIZE + HEAD_LEN];
            Array.Copy(np.bytes, bytes, MAX_SEND_SIZE + HEAD_LEN);
            readLength = np.readLength;
            bodyLenght = np.bodyLenght;
            ipos = np.ipos;
        }
        /// <returns>The U int.</returns>
        protected uint readUInt()
        {
            uint data = 0;

            byte[] temp = new byte[4];
            Array.Copy(bytes, ipos, temp, 0, 4);
            ipos += 4;
            // Bytes are reversed on big-endian hosts, so the wire order is always read as
            // little-endian.
            if (!BitConverter.IsLittleEndian)
                Array.Reverse(temp);

            data = BitConverter.ToUInt32(temp, 0);
            return data;
        }
        public void Reset()
        {
            // ipos and header are left unchanged here; getHeader resets ipos itself.
            readLength = 0;
            bodyLenght = 0;
        }

        public void getHeader()
        {
            // Parsing restarts at offset 0, and five reads of 4 bytes use up exactly HEAD_LEN.
            ipos = 0;
            header.uMessageSize = readUInt();
            header.bMainID = readUInt();
            header.bAssistantID = readUInt();
            header.bHandleCode = readUInt();
            header.bReserve = readUInt();

            // uMessageSize counts the header as well, so a size of 120 gives a 100-byte body.
            bodyLenght = (int)header.uMessageSize - HEAD_LEN;
        }
    }
}
