/*
 * Outgoing fire request (180,112). The body is the bullet kind as an int, the angle as a float,
 * then the bullet id, multiplier and locked fish id as 16-bit values, followed by Pad(4).
 */
using UnityEngine;
using Jalnetix.Net;
namespace Jalnetix.BLGame
{
    public class MSG_BL_S_UserFire : DataBase {
        public int bulletKind;
        public float angle;
        public short bulletId;
        public short bulletMul;
        public short lockFishID;

        public MSG_BL_S_UserFire() {
            header.bMainID = 180;
            header.bAssistantID = 112;
            header.bHandleCode = 0;
        }

        public override void PackBody() {
            WriteInt(bulletKind);
            WriteFloat(angle);
            WriteInt16(bulletId);
            WriteInt16(bulletMul);
            WriteInt16(lockFishID);
            Pad(4);
        }
    }
}
