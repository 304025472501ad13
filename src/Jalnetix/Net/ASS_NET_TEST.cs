/*
 * Message with IDs (1,1) and nothing in its body; BLGameManager sends it in reply to an incoming
 * (1,1) packet.
 */
using UnityEngine;

namespace Jalnetix.Net
{
    public class ASS_NET_TEST : DataBase
    {
        public ASS_NET_TEST( ) {
            header.bMainID = 1 ;
            header.bAssistantID = 1;

            header.bHandleCode = 0 ;
        }

    }
}
