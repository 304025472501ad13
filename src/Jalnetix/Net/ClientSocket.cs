/*
 * Connects to a server over TCP and receives a stream of length-prefixed packets, sending each
 * completed one to the NetManager. Connect starts an asynchronous connect; ConnectionCallback then
 * starts the receive loop. In that loop, ReceiveHeader and ReceiveBody keep calling BeginReceive
 * on one reused NetPacket until its header and then its body are complete. SendPro stamps the
 * check code, packs the protocol object and writes it on the same socket. Every failure, including
 * connect, receive, send or close, is passed as a text message to DisconnnectEvent instead of
 * being thrown.
 */
using UnityEngine;
using System.Net;
using System.Net.Sockets;
using System;
using System.Runtime.InteropServices;

namespace Jalnetix.Net
{
    public class ClientSocket
    {
        public Socket socket;
        /// <summary>
        /// Written into header.bReserve of every packet that SendPro sends.
        /// </summary>
        public int m_iCheckCode = 0;

        public NetManager netManager;
        /// <summary>
        /// Set true after a successful connect and after each header read; set false by
        /// CloseConnect or a failed connect.
        /// </summary>
        public bool connectStatus = false;

        public ClientSocket()
        {
            netManager = new NetManager(this);
        }

		/// <summary>
		/// 通过ip域名获取IP地址和类型 1.0.0.1&&ipv4 格式
		/// </summary>
		[DllImport ("__Internal")] private static extern string getIPv6(string mHost, string mPort);
		/// <summary>
		/// Always returns the host followed by "&amp;&amp;ipv4", so getIPType keeps the IPv4 family
		/// and the host unchanged.
		/// </summary>
		public static string GetIPv6(string mHost, string mPort)
		{
			return mHost + "&&ipv4";
		}
			
        /// <summary>
        /// Defaults to IPv4 and the given host. It switches to the first part of the
        /// "host&amp;&amp;type" string and IPv6 only when the type part is exactly "ipv6". Any
        /// exception leaves those defaults in place.
        /// </summary>
        private void getIPType(string serverIp, string serverPorts, out string newServerIp, out AddressFamily mIPType)
        {
            mIPType = AddressFamily.InterNetwork;
            newServerIp = serverIp;
            try
            {
                string mIPv6 = GetIPv6(serverIp, serverPorts);
                if (!string.IsNullOrEmpty(mIPv6))
                {
                    string[] strIPs = System.Text.RegularExpressions.Regex.Split(mIPv6, "&&");
                    if (strIPs != null && strIPs.Length >= 2)
                    {
                        string strIPType = strIPs[1];
                        if (strIPType == "ipv6")
                        {
                            newServerIp = strIPs[0];
                            mIPType = AddressFamily.InterNetworkV6;
                        }
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }

		/// <summary>
		/// IPAddress.Parse runs outside the try, so a host that is not a literal IP address throws
		/// to the caller instead of raising DisconnnectEvent.
		/// </summary>
		public void Connect(string ip, int port)
        {
            string newServerIp = string.Empty;
            AddressFamily mIPType = AddressFamily.InterNetwork;

          

            getIPType(ip, port.ToString(), out newServerIp, out mIPType);

            if (!string.IsNullOrEmpty(newServerIp))
            {//获取IPv6成功
                ip = newServerIp;
            }
            // Requires an IP literal, because no DNS lookup is done here.
            IPEndPoint ipEndPoint = new IPEndPoint(IPAddress.Parse(ip), port);

            try
            {
                socket = new Socket(mIPType, SocketType.Stream, ProtocolType.Tcp);
				socket.BeginConnect(ipEndPoint, new AsyncCallback(ConnectionCallback), socket);
            }
            catch (Exception ex)
            {
                if (DisconnnectEvent != null)
                {
					DisconnnectEvent("Connect连接失败" + ex.ToString());
                }
            }
        }
		/// <summary>
		/// Closes the socket and clears the NetManager. connectStatus is set false even when
		/// closing fails.
		/// </summary>
		public void CloseConnect()
		{
			try{
				socket.Close();
                netManager.Clear();
			}
			catch(Exception e)
			{
				if (DisconnnectEvent != null) {
					DisconnnectEvent ("关闭与服务器的连接-" + e.ToString ());
				}
			}



			connectStatus = false;
		}
        /// <summary>
        /// Runs on a thread-pool thread. The socket comes from AsyncState, not from the field.
        /// </summary>
        private void ConnectionCallback(IAsyncResult ar)
        {
            Socket socket = (Socket)ar.AsyncState;
            try
            {
                socket.EndConnect(ar);
                connectStatus = true;

                //开始接收消息
                NetPacket packet = new NetPacket();
                packet.socket = socket;
				// Reads only the header first, into the start of the packet buffer.
				socket.BeginReceive(packet.bytes, 0, NetPacket.HEAD_LEN, SocketFlags.None, new AsyncCallback(ReceiveHeader), packet);
            }
            catch (Exception ex)
            {
                connectStatus = false;
				if (DisconnnectEvent != null) {
					DisconnnectEvent ("Connect回调函数异常-" + ex.ToString ());
				} 
            }
        }
        /// <summary>
        /// Gathers exactly HEAD_LEN bytes, and the read may arrive in several pieces. A read of
        /// zero bytes means the peer closed, and the loop ends after raising the event.
        /// </summary>
        private void ReceiveHeader(IAsyncResult ar)
        {
            NetPacket netPacket = (NetPacket)ar.AsyncState;
            try
            {
                int readByte = netPacket.socket.EndReceive(ar);
                if (readByte < 1)
                {
					if (DisconnnectEvent != null) {
						DisconnnectEvent ("接收消息头 丢失连接");
					}
                    return;
                }
                connectStatus = true;
                netPacket.readLength += readByte;

                // For example, if 3 header bytes have arrived, the next read asks for HEAD_LEN - 3
                // more bytes at offset 3.
                if (netPacket.readLength < NetPacket.HEAD_LEN)
                {
                    netPacket.socket.BeginReceive(netPacket.bytes, netPacket.readLength, NetPacket.HEAD_LEN - netPacket.readLength, SocketFlags.None, new AsyncCallback(ReceiveHeader), netPacket);
                }
                else
                {
					netPacket.getHeader();
                    // A header with no body is a complete packet. It is delivered, the packet is
                    // reset, and the next header is requested.
                    if (netPacket.bodyLenght == 0)
                    {
                        netManager.AddPacket(netPacket);
                        netPacket.Reset();
                        netPacket.socket.BeginReceive(netPacket.bytes, 0, NetPacket.HEAD_LEN, SocketFlags.None, new AsyncCallback(ReceiveHeader), netPacket);
                        return;
                    }
                    // Rejects a negative length, or a body too large to fit after the header in
                    // the buffer. The receive loop then stops.
                    if (netPacket.bodyLenght < 0 || netPacket.bodyLenght > netPacket.bytes.Length - NetPacket.HEAD_LEN)
                    {
						if (DisconnnectEvent != null) {
							DisconnnectEvent ("读取消息头失败-消息体长度无效:" + netPacket.bodyLenght);
						}
                        return;
                    }
                    // readLength now counts body bytes only, and the body is placed right after
                    // the header.
                    netPacket.readLength = 0;
					netPacket.socket.BeginReceive(netPacket.bytes, NetPacket.HEAD_LEN, netPacket.bodyLenght, SocketFlags.None, new AsyncCallback(ReceiveBody), netPacket);
                }
            }
            catch (SocketException ex)
            {
				if (DisconnnectEvent != null) {
					DisconnnectEvent ("读取消息头失败-" + ex.ToString ());
				}
            }
	        catch (Exception ex2)
            {
				if (DisconnnectEvent != null) {
					DisconnnectEvent ("读取消息头失败---" + ex2.ToString ());
				}
            }
        }
        /// <summary>
        /// Gathers bodyLenght bytes, which may arrive in several pieces. After a full body it
        /// delivers the packet and starts reading the next header.
        /// </summary>
        private void ReceiveBody(IAsyncResult ar)
        {
            NetPacket netPacket = (NetPacket)ar.AsyncState;
            try
            {
                int readByte = netPacket.socket.EndReceive(ar);
                if (readByte < 1)
                {
					if (DisconnnectEvent != null) {
						DisconnnectEvent ("接收消息体 丢失连接");
					}
                    return;
                }
                netPacket.readLength += readByte;

                if (netPacket.readLength < netPacket.bodyLenght)
                {
					// For example, if the body is 100 bytes and 40 have arrived, this reads 60
					// more at offset HEAD_LEN + 40.
					netPacket.socket.BeginReceive(netPacket.bytes, NetPacket.HEAD_LEN + netPacket.readLength, netPacket.bodyLenght - netPacket.readLength, SocketFlags.None, new AsyncCallback(ReceiveBody), netPacket);
                }
                else
                {
                    // The same NetPacket object is reset and reused right after it is handed off.
                    netManager.AddPacket(netPacket);
                    netPacket.Reset();
                    netPacket.socket.BeginReceive(netPacket.bytes, 0, NetPacket.HEAD_LEN, SocketFlags.None, new AsyncCallback(ReceiveHeader), netPacket);
                }
            }
            catch (SocketException ex)
            {
				if (DisconnnectEvent != null) {
					DisconnnectEvent ("读取消息体失败-" + ex.ToString ());
				}
            }
            catch (Exception ex2)
            {
				if (DisconnnectEvent != null) {
					DisconnnectEvent ("读取消息体失败--" + ex2.ToString ());
				}
            }
        }

        /// <summary>
        /// Throws NullReferenceException at the lock if Connect has not been called, because socket
        /// is still null.
        /// </summary>
        public void SendPro(DataBase pro)
        {
            pro.header.bReserve = (uint)m_iCheckCode;
            pro.Pack();
            try
            {
                // Makes callers on different threads take turns starting writes.
                lock (socket)
                {
                    // A new stream is made for each send. With this constructor the stream does
                    // not own the socket, so closing it in SendCallback leaves the socket open.
                    NetworkStream writeStream = new NetworkStream(socket);
                    if (writeStream.CanWrite)
                    {
                        // Sends uMessageSize bytes of the packed buffer, and that size is set by
                        // Pack.
                        writeStream.BeginWrite(pro.bytes, 0, (int)pro.header.uMessageSize, new AsyncCallback(SendCallback), writeStream);
                    }
                }
            }
            catch (SocketException ex)
            {
				if (DisconnnectEvent != null) {
					DisconnnectEvent ("发送数据包失败-" + ex.ToString ());
				}
            }
            catch (Exception ex2)
            {
				if (DisconnnectEvent != null) {
					DisconnnectEvent ("发送数据包失败---" + ex2.ToString ());
				}
            }
        }
        /// <summary>
        /// Ends the write, then flushes and closes that send's own stream.
        /// </summary>
        private void SendCallback(IAsyncResult ar)
        {
            NetworkStream writeStream = (NetworkStream)ar.AsyncState;
            try
            {
                writeStream.EndWrite(ar);
                writeStream.Flush();
                writeStream.Close();
            }
            catch (Exception ex)
            {
				if (DisconnnectEvent != null) {
					DisconnnectEvent ("SendPro回调函数-" + ex.ToString ());
				}
			}
		}
        
              
		public delegate  void delegateHandler(string str);
		/// <summary>
		/// Raised with a text message from thread-pool threads as well as from the caller's thread.
		/// </summary>
		public event delegateHandler DisconnnectEvent;
    }
}
