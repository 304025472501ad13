/*
 * Outgoing catch request (180,113). Its body is the fish id followed by the bullet id, each
 * written as a 16-bit value.
 */
using UnityEngine;
using Jalnetix.Net;
namespace Jalnetix.BLGame
{
    public class MSG_BL_S_CatchFish : DataBase {
        public short fishid;
        public short bulletid;
        public MSG_BL_S_CatchFish() {
            header.bMainID = 180;
            header.bAssistantID = 113;
            header.bHandleCode = 0;
        }
        public override void PackBody() {
            WriteInt16(fishid);
            WriteInt16(bulletid);
        }
    }
}
