/*
 * Wraps one extra server connection in its own GameObject. Create sets the name, host and port,
 * then connects at once. Update pumps the socket's network manager each frame while connected. A
 * disconnect raised by the socket only sets a flag, and the next Update turns that flag into a
 * single call of the Lua "OnBreakConnected" function. The name given at creation picks both the
 * CMDHandler's name and the Lua target of CallMethod.
 */
using UnityEngine;
using Jalnetix.Net;
using LuaInterface;
using System;
using System.Net;
using LuaFramework;

namespace Jalnetix
{
    public class GameClient : LuaBehaviour
    {



        public string name;
        public string ip;
        public int port;
        private bool isConnect;

        public ClientSocket client;
        private bool isConnectError;

        public static GameClient Create(string name, string ip, object port)
        {
            GameObject obj = new GameObject("GameClient");
            GameClient gameClient = obj.AddComponent<GameClient>();
            gameClient.name = name;
            gameClient.ip = ip;
            // The port arrives as an object and is converted here, so a value that cannot become
            // an Int32 throws before any connection is tried.
            gameClient.port = Convert.ToInt32(port);
            gameClient.ConnectToServer();
            return gameClient;
        }
        void Update()
        {
            if (isConnect)
            {
                client.netManager.OnUpdate();
            }
            if (isConnectError)
            {
                // The flag is cleared before the Lua call, so each break is reported only once.
                isConnectError = false;
                this.CallMethod("OnBreakConnected");
            }

        }

        public bool Connect(string ip, int port)
        {
            this.ip = ip;
            this.port = port;
            return ConnectToServer();
        }

        public bool ConnectToServer()
        {
            try
            {
                // The socket, the handler and the disconnect subscription are made only on the
                // first call, so reconnecting reuses them and the event is not subscribed twice.
                if (client == null)
                {
                    client = new ClientSocket();
                    CMDHandler handler = new CMDHandler(client, this.name);
                    client.netManager.AddHandler(handler);
                    client.DisconnnectEvent += new Jalnetix.Net.ClientSocket.delegateHandler(OnBreakConnected);
                }

                //解析域名
                IPAddress[] address = Dns.GetHostAddresses(this.ip);
                // Only the first resolved address is tried; a DNS error or an empty address list
                // ends up in the catch.
                string url = address[0].ToString();
                client.Connect(url, this.port);
                isConnect = true;

                return true;
            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());
                isConnect = false;
                return false;
            }


        }


        public void BreakConnect()
        {
            client.CloseConnect();
            isConnect = false;
        }



        public void SendPro(DataBase pro)
        {
            client.SendPro(pro);
        }

        public void SendData(DataBase pro)
        {
            DataBase packet = Util.NewDataBase();
            packet.header = pro.header;
            // When unpacked, the new packet copies pro.index bytes of pro.data into its own buffer
            // at pos and returns that count as the length written.
            packet.onUnPack = (DataBase d,int pos)=>
            {
                Array.Copy(pro.data, 0, d.bytes, pos, pro.index);
                return pro.index;
            };
            SendPro(packet);
        }

        protected object[] CallMethod(string func, params object[] args)
        {
            return Util.CallMethod(name, func, args);
        }

        void OnBreakConnected(string str)
        {
            isConnectError = true;
        }

    }
}
