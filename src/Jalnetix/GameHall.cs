/*
 * Keeps one hall connection that lasts across scene loads. Create adds a GameHall object only when
 * none named "GameHall" exists. Awake builds the socket with a CMDHandler named "GameHall" and
 * hands itself to Lua. Update pumps network messages and forwards Escape presses to Lua.
 * Disconnects are told apart by isInitiativeBreak, so only drops that BreakConnect did not cause,
 * and failed connects, reach Lua as "OnBreakConnected".
 */
using UnityEngine;
using LuaInterface;
using System;
using System.Net;
using Jalnetix.Net;
using LuaFramework;

namespace Jalnetix
{
    public class GameHall : LuaBehaviour
    {
        public ClientSocket client;
        private bool isConnect;

        public static void Create()
        {
            GameObject hall = GameObject.Find("GameHall");
            if (!hall)
            {
                GameObject obj = new GameObject("GameHall");
                obj.AddComponent<GameHall>();
                DontDestroyOnLoad(obj);
            }
        }
        protected void Awake()
        {
            client = new ClientSocket();
            CMDHandler handler = new CMDHandler(client, "GameHall");
            client.netManager.AddHandler(handler);
            CallMethod("Awake", this);
        }
        protected void Start()
        {
            // The client exists by now because Awake has already run.
            client.DisconnnectEvent += new ClientSocket.delegateHandler(OnBreakConnected);
        }
        private bool isConnectError;
        private bool isInitiativeBreak;
        void Update()
        {
            if (isConnect)
            {
                client.netManager.OnUpdate();
            }
            if (isConnectError)
            {
                isConnectError = false;
                this.CallMethod("OnBreakConnected");
            }
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                CallMethod("OnBtnReturnKeyClick");
            }

        }

        public bool ConnectToServer(string url, int port, string handlerName)
        {
            try
            {
                //解析域名
                IPAddress[] address = Dns.GetHostAddresses(url);
                url = address[0].ToString();
                // This is cleared before connecting, so any later drop counts as passive until
                // BreakConnect sets it again.
                isInitiativeBreak = false;
                client.Connect(url, port);
                isConnect = true;

                return true;
            }
            catch (Exception e)
            {
                Debug.Log(e.ToString());
                isConnect = false;
                // A failed connect reaches Lua by the same next-Update path as a dropped link.
                isConnectError = true;

                return false;
            }

        }


        public void BreakConnect()
        {
            isInitiativeBreak = true; //主动断开
            // The flag is set before CloseConnect, so a disconnect event raised by the close is
            // not reported to Lua.
            client.CloseConnect();
            isConnect = false;
        }

        public DataBase CreateNewData()
        {
            return new DataBase();
        }
        public GameClient CreateGameClient(string name, string ip, object port)
        {
            return GameClient.Create(name, ip, port);
        }
        public void SendPro(DataBase pro)
        {
            client.SendPro(pro);
        }
        //断连接
        public void OnBreakConnected(string str)
        {
            isConnect = false;
            if (!isInitiativeBreak)//判断是被动还是主动断开
            {
                isConnectError = true;
            }
        }

    }
}
