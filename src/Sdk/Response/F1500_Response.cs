namespace OBLELIN.CrdtRisk.Sdk.Response;

using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Sdk;
using System.Collections.Generic;
using OBLELIN.CrdtRisk.Sdk.Model;

using static HSUF.TCP.Core.Utility.StructUtil;
using static System.Runtime.InteropServices.Marshal;

/// <summary>
/// 总标的建仓情况查询响应.
/// </summary>
public class F1500_Response : TcpBaseResponse
{
    /// <summary>
    /// 响应.
    /// </summary>
    public F1500_Response F1500Response;

    /// <summary>
    /// Gets or sets Info; replaced only by a successful Parser call.
    /// </summary>
    public List<QryCrdtTotalPositionData> InfoList { get; set; } = new List<QryCrdtTotalPositionData>();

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
            var fruit = BytesToStruct<BizRspHeader>(msgData);
            var bizData = this.FilterBizHeader(msgData, fruit); // 去业务头
            this.InfoList = this.ReadData(bizData, fruit.uResponseStructCount); // 去信息正文
        }

        this.F1500Response = this;
    }

    /// <summary>
    /// 解析报文正文.
    /// </summary>
    /// <param name="ar">二进制应答内容.</param>
    /// <param name="count">记录数量, at most the whole records that the body holds.</param>
    /// <returns>解析后的记录.</returns>
    public List<QryCrdtTotalPositionData> ReadData(byte[] ar, int count)
    {
        var structSize = SizeOf(typeof(QryCrdtTotalPositionData));
        if (count < 0 || count > ar.Length / structSize)
        {
            throw new System.ArgumentOutOfRangeException(nameof(count));
        }

        var fruitList = new List<QryCrdtTotalPositionData>();
        for (var i = 0; i < count; ++i)
        {
            fruitList.Add(BytesToStruct<QryCrdtTotalPositionData>(ar[(i * structSize)..]));
        }

        return fruitList;
    }
}
