/*
 * Holds the five 32-bit fields of a packet header. uMessageSize includes the header, since the
 * fish-trace decoder subtracts HEAD_LEN from it to get the body length.
 */
using System;

namespace Jalnetix.Net
{
    public class Header
    {
        public UInt32 uMessageSize;				        //	数据包大小
        public UInt32 bMainID;          			      	//	主命令码
        public UInt32 bAssistantID;						//	 辅助命令码
        public UInt32 bHandleCode;					        // 数据包处理代码
        public UInt32 bReserve;					        // 保留字段
    }
}
