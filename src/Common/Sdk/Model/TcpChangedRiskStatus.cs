using System.Runtime.InteropServices;
using HSUF.TCP.Core.Business.Model;

namespace OBLELIN.CrdtRisk.Common.Sdk.Model
{
    /// <summary>
    /// 信用风险预警状态变化推送[CRM01]数据结构
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct TcpChangedRiskStatus
    {
        /// <summary>
        /// 报文头
        /// </summary>
        public TcpMsgHeader Header;
    }
}
