/*
 * Outgoing message (180,134) reporting several fish hit by one bullet. It writes the bullet id,
 * the fish id, the count and then the listed ids, each as a 16-bit value through ReWriteInt16.
 */
using UnityEngine;
using Jalnetix.Net;
using System;

namespace Jalnetix.BLGame
{
    public class MSG_BL_S_KillSomeFish : DataBase
    {

        public short bulletId;
        public short fishId;
        public short count;
        public short[] rangIds;

        public MSG_BL_S_KillSomeFish()
        {
            header.bMainID = 180;
            header.bAssistantID = 134;
            header.bHandleCode = 0;
        }

        public override void PackBody()
        {
            ReWriteInt16(bulletId);
            ReWriteInt16(fishId);
            ReWriteInt16(count);

            // The count field keeps its full value, but at most config.maxCatchFishCount ids
            // follow it. For example, count 12 with a max of 8 writes 12 and then eight ids.
            // rangIds must hold at least len entries.
            Int16 len = count > BLGameManager.config.maxCatchFishCount ? (Int16)BLGameManager.config.maxCatchFishCount : count;
            for (int i = 0; i < len; i ++)
            {
                ReWriteInt16(rangIds[i]);
            }
        }
    }
}
