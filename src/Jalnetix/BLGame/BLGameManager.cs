/*
 * Sets up the fish game on one new GameObject and keeps the game's shared objects in static fields
 * that other game components read. GetInstance attaches the manager and the bullet and fish
 * manager components, registers a packet handler with the client's net manager, and creates the
 * config. Incoming packets reach OnHandler through BLGameHanlder. A test packet (1,1) is answered
 * with ASS_NET_TEST, and a fish-trace packet (180,122) is unpacked and passed to the fish manager.
 * The Send methods build outgoing messages from their arguments and hand them to the client.
 * OnDestroy removes the handler and clears every static, so the next GetInstance starts fresh.
 */
using UnityEngine;
using System;
using Jalnetix.Net;
using Jalnetix;

namespace Jalnetix.BLGame
{
    public class BLGameManager : MonoBehaviour {
        public static BLFishManager fishManager;
        public static BLBulletManager bulletManager = null;
        public static BLGameManager instance;
        public static BLConfig config;

        /// <summary>
        /// Resolved by name from the config on first use and then cached. While config is null it
        /// returns null without caching, so a later call made once config exists still resolves the
        /// pool.
        /// </summary>
        private static PoolManager _prefabPool;
        public static PoolManager prefabPool { 
            get {
                if (_prefabPool == null) {
                    if (BLGameManager.config == null) {
                        return null;
                    }
                    _prefabPool = PoolManager.getPoolManager(BLGameManager.config.prefabPoolName);
                }
                return _prefabPool;
            }
        }

        /// <summary>
        /// Resolved from config.uiPoolName on first use and cached until OnDestroy clears it.
        /// </summary>
        private static PoolManager _uiPool;
        public static PoolManager uiPool {
            get {
                if (_uiPool == null) {
                    _uiPool = PoolManager.getPoolManager(BLGameManager.config.uiPoolName);
                }
                return _uiPool;
            }
        }

        private GameClient mClient;
        private BLGameHanlder mHandler;
        /// <summary>
        /// Last id handed out by GetBulletID. It starts at 0, so the first id returned is 1.
        /// </summary>
        private short bulletID;

        public static BLGameManager GetInstance(GameClient client)  {
            GameObject go = new GameObject("BLGameManager");
            instance = go.AddComponent<BLGameManager>();
            bulletManager = go.AddComponent<BLBulletManager>();
            // Init runs before fishManager and config are assigned. Only the handler is registered
            // here; a packet handled before fishManager is set below would see it null.
            instance.Init(client);
            fishManager = go.AddComponent<BLFishManager>();
            config = new BLConfig();
            return instance;
        }

        public void Init(GameClient client) {
            mClient = client;
            mHandler = new BLGameHanlder(OnHandler);
            mClient.client.netManager.AddHandler(mHandler);
        }

        /// <summary>
        /// Returns true only for the two main/assistant pairs it answers. Any other pair, including
        /// other assistant IDs under main 1 or 180, falls through to false.
        /// </summary>
        private bool OnHandler(NetPacket packet) {
            switch (packet.header.bMainID)  {
                case 1:
                    switch (packet.header.bAssistantID)  {
                        case 1:
                            mClient.SendPro(new ASS_NET_TEST());
                            return true;
                    }
                    break;
                case 180:
                    switch (packet.header.bAssistantID) {
                        case 122:
                            MSG_BL_R_FishTrace data = new MSG_BL_R_FishTrace();
                            data.UnPack(packet.bytes);
                            fishManager.AddFish(data);
                            return true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// When CatchRangeFish returns true, no catch message is sent for this hit.
        /// </summary>
        public void SendHitFish(short bulletid, BLFish fish) {
            if (fishManager.CatchRangeFish(bulletid, fish)) return;
            MSG_BL_S_CatchFish catchfish = new MSG_BL_S_CatchFish();
            catchfish.fishid = fish.id;
            catchfish.bulletid = bulletid;
            mClient.SendPro(catchfish);
        }

        /// <summary>
        /// The count field comes from ids.Length cast to short. The packer may write fewer ids than
        /// that, capped by config.maxCatchFishCount.
        /// </summary>
        public void SendKillSomeFish(short fishid, short bulletid, short[] ids) {
            MSG_BL_S_KillSomeFish msg = new MSG_BL_S_KillSomeFish();
            msg.bulletId = bulletid;
            msg.fishId = fishid;
            msg.count = (short)ids.Length;
            msg.rangIds = ids;
            mClient.SendPro(msg);
        }

        public void SendUserFire(int kind, float angle, short id, short mul, short lockid) {
            MSG_BL_S_UserFire data = new MSG_BL_S_UserFire();
            data.bulletKind = kind;
            data.angle = angle;
            data.bulletId = id;
            data.bulletMul = mul;
            data.lockFishID = lockid;
            mClient.SendPro(data);
        }

        public void SendUserFire5(int kind, float angle, short[] ids, short mul, short lockid) {
            MSG_BL_S_UserFire5 data = new MSG_BL_S_UserFire5();
            data.bulletKind = kind;
            data.angle = angle;
            data.bulletIds = ids;
            data.bulletMul = mul;
            data.lockFishID = lockid;
            mClient.SendPro(data);
        }

        /// <summary>
        /// Ids cycle from 1 to 30000. At 30000 the counter resets to 0 and is then incremented, so
        /// the id after 30000 is 1, and 0 is never returned.
        /// </summary>
        private short GetBulletID() {
            if (bulletID >= 30000) {
                bulletID = 0;
            }
            bulletID++;
            return bulletID;
        }

        /// <summary>
        /// Returns five consecutive ids. For example, with the counter at 29998 it gives 29999,
        /// 30000, 1, 2, 3.
        /// </summary>
        private short[] GetBulletIDs()  {
            return new short[5] { GetBulletID(), GetBulletID(), GetBulletID(), GetBulletID(), GetBulletID() };
        }

        void OnDestroy() {
            // The link may outlive the game, so the game's handler leaves it here.
            mClient.client.netManager.RemoveHandler(mHandler);
            // Clearing the cached pools as well makes the next game resolve them again from its
            // own config.
            BLGameManager.bulletManager = null;
            BLGameManager.fishManager = null;
            BLGameManager.instance = null;
            BLGameManager.config = null;
            BLGameManager._prefabPool = null;
            BLGameManager._uiPool = null;
        }

    }

    /// <summary>
    /// Adapts a delegate to IHandler. With no delegate, every packet is reported as not handled
    /// (false).
    /// </summary>
    public class BLGameHanlder : IHandler { 
        private Func<NetPacket, bool> onHandler;
        
        public BLGameHanlder(Func<NetPacket, bool> onHandler) { 
            this.onHandler = onHandler;
        }
        
        public bool Handler(NetPacket packet) {
            if (this.onHandler != null) {
                return this.onHandler(packet);
            }
            return false;
        }
    }
}
