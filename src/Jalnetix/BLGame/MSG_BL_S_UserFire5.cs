/*
 * Outgoing five-bullet fire request (180,136). It uses the same layout as the single-shot message,
 * except that five 16-bit bullet ids take the place of one.
 */
using UnityEngine;
using Jalnetix.Net;
namespace Jalnetix.BLGame
{
    public class MSG_BL_S_UserFire5 : DataBase {
        public int bulletKind;
        public float angle;
        public short[] bulletIds = new short[5];
        public short bulletMul;
        public short lockFishID;

        public MSG_BL_S_UserFire5() {
            header.bMainID = 180;
            header.bAssistantID = 136;
            header.bHandleCode = 0;
        }

        public override void PackBody() {
            WriteInt(bulletKind);
            WriteFloat(angle);
            // Exactly five ids are written whatever the array's length, so bulletIds must hold at
            // least five, as the default array does.
            for (int i = 0; i < 5; i++) {
                WriteInt16(bulletIds[i]);
            }
            WriteInt16(bulletMul);
            WriteInt16(lockFishID);
            Pad(4);
        }
    }
}
