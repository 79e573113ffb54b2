namespace OBLELIN.CrdtRisk.Sdk.Response;

using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Sdk;
using System.Collections.Generic;

using static HSUF.TCP.Core.Utility.StructUtil;
using static System.Runtime.InteropServices.Marshal;

/// <summary>
/// 列表响应: message header, business header, then the records.
/// </summary>
public abstract class TcpListResponse<TRecord> : TcpBaseResponse
{
    /// <summary>
    /// Gets or sets Info; replaced only by a successful Parser call.
    /// </summary>
    public List<TRecord> InfoList { get; set; } = new List<TRecord>();

    /// <summary>
    /// 响应报文解析.
    /// </summary>
    /// <param name="ar">二进制应答数据.</param>
    public override void Parser(byte[] ar)
    {
        this.SetIsErrorAndErrorMessage(ar);

        if (!this.IsError)
        {
            var msgData = this.FilterMsgHeader(ar); // 去消息头
            var bizHeader = BytesToStruct<BizRspHeader>(msgData);
            var bizData = this.FilterBizHeader(msgData, bizHeader); // 去业务头
            this.InfoList = this.ReadData(bizData, bizHeader.uResponseStructCount); // 去信息正文
        }
    }

    /// <summary>
    /// 解析报文正文.
    /// </summary>
    /// <param name="ar">二进制应答内容.</param>
    /// <param name="count">记录数量, at most the whole records that the body holds.</param>
    /// <returns>解析后的记录.</returns>
    public List<TRecord> ReadData(byte[] ar, int count)
    {
        var structSize = SizeOf<TRecord>();
        if (count < 0 || count > ar.Length / structSize)
        {
            throw new System.ArgumentOutOfRangeException(nameof(count));
        }

        var records = new List<TRecord>();
        for (var i = 0; i < count; ++i)
        {
            records.Add(BytesToStruct<TRecord>(ar[(i * structSize)..]));
        }

        return records;
    }
}
