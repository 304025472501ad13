/*
 * Decodes a server message listing fish paths. The body is read as back-to-back fixed-size
 * records, each holding five (x, y) float points followed by four ints: count, fish kind, fish id
 * and trace type.
 */
using UnityEngine;
using Jalnetix.Net;
using System.Collections.Generic;
namespace Jalnetix.BLGame
{
    public class MSG_BL_R_FishTrace : DataBase {
        public List<FishTrace> list = new List<FishTrace>();
        public MSG_BL_R_FishTrace() {
            header.bMainID = 180;
            header.bAssistantID = 122;
            header.bHandleCode = 0;
        }
        public override void UnPackBody() {
            // 5 points × 2 floats × 4 bytes = 40, plus four 4-byte ints = 56 bytes per record.
            uint traceLen = 4 * 5 * 2 + 4 + 4 + 4 + 4;
            // The record count is the body length divided by 56, rounded down, and any trailing
            // bytes are ignored. For example, HEAD_LEN+112 gives 2 records, and a size no larger
            // than the header gives 0.
            uint count = header.uMessageSize > HEAD_LEN ? (header.uMessageSize - HEAD_LEN) / traceLen : 0;
            // Cleared so that reusing the object does not keep traces from an earlier message.
            list.Clear();
            for (int i = 0; i < count; i++) {
                FishTrace data = new FishTrace();
                data.points = new Vector2[5];
                for (int j = 0; j < 5; j++) {
                    data.points[j] = new Vector2(ReadFloat(), ReadFloat());
                }

                data.count = ReadInt();
                data.fishKind = ReadInt();
                data.fishID = ReadInt();
                data.traceType = (TraceType)ReadInt();
                list.Add(data);
            }
        }
    }
}
