/*
 * Turns the binary reply of a per-security risk-degree query into a list of QryCrdtSpecStkRiskData
 * records. Parser checks for an error reply through the base class. On success it peels off the
 * message header, decodes and peels off the business header, and hands the body with the header's
 * record count to ReadData. The header's count, position sequence number and flags are written to
 * static fields shared by all instances, so a later successful parse replaces them.
 */
namespace OBLELIN.CrdtRisk.Sdk.Response;

using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Sdk;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using OBLELIN.CrdtRisk.Sdk.Model;

using static HSUF.TCP.Core.Utility.StructUtil;
using static System.Runtime.InteropServices.Marshal;

/// <summary>
/// 信用风险-品种风险度查询响应.
/// </summary>
public class F11295_Response : TcpBaseResponse
{
    /// <summary>
    /// 记录响应总数.
    /// </summary>
    public static int ResponseCount;

    /// <summary>
    /// 请求起始记录号.
    /// </summary>
    public static long RspPosStr;

    /// <summary>
    /// 本次查询起始位标记.
    /// </summary>
    public static sbyte uFlags;

    /// <summary>
    /// 响应.
    /// </summary>
    public F11295_Response F11295Response;
    private List<QryCrdtSpecStkRiskData> infoList;

    /// <summary>
    /// Initializes a new instance of the <see cref="F11295_Response"/> class.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public F11295_Response()
    {
        this.InfoList = new List<QryCrdtSpecStkRiskData>();
    }

    /// <summary>
    /// Gets or sets Info.
    /// </summary>
    public List<QryCrdtSpecStkRiskData> InfoList
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        get
        {
            return infoList;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        set
        {
            infoList = value;
        }
    }

    /// <summary>
    /// 响应报文解析.
    /// </summary>
    /// <param name="ar">二进制应答数据.</param>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public override void Parser(byte[] ar)
    {
        // Has to precede the IsError test, which reads the state this call sets.
        this.SetIsErrorAndErrorMessage(ar);

        if (!this.IsError)
        {
            var msgData = this.FilterMsgHeader(ar); // 去消息头
            var bizHeader = BytesToStruct<BizRspHeader>(msgData);
            var bizData = this.FilterBizHeader(msgData, bizHeader); // 去业务头
            var infoList = this.ReadData(bizData, bizHeader.uResponseStructCount); // 去信息正文

            // Written only after ReadData returns, so a body that fails to parse leaves the
            // previous values in place.
            ResponseCount = bizHeader.uResponseStructCount;
            RspPosStr = bizHeader.szPositionSequenceNumber;
            uFlags = bizHeader.uFlags;
            this.InfoList = infoList;
        }

        // Set whether or not the reply was an error.
        this.F11295Response = this;
    }

    /// <summary>
    /// 解析报文正文.
    /// </summary>
    /// <param name="ar">二进制应答内容.</param>
    /// <param name="count">记录数量.</param>
    /// <returns>解析后的响应实例.</returns>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public List<QryCrdtSpecStkRiskData> ReadData(byte[] ar, int count)
    {
        var records = new List<QryCrdtSpecStkRiskData>();
        var structSize = SizeOf(typeof(QryCrdtSpecStkRiskData));
        if (ar == null)
        {
            throw new System.ArgumentNullException(nameof(ar));
        }

        // A count of 0 passes and yields an empty list because the loop never runs; a negative
        // count or one above ar.Length / structSize is refused before any memory is allocated.
        if (count < 0 || count > ar.Length / structSize)
        {
            throw new System.ArgumentOutOfRangeException(nameof(count));
        }

        var reqStructSize = structSize * count;
        var reqBytePtr = AllocHGlobal(reqStructSize);
        // Holds the block's start, because reqBytePtr is advanced one struct at a time and
        // FreeHGlobal must receive the address AllocHGlobal returned.
        var bakPtr = reqBytePtr;

        try
        {
            Copy(ar, 0, reqBytePtr, reqStructSize);

            for (var i = 0; i < count; ++i)
            {
                var record = (QryCrdtSpecStkRiskData)PtrToStructure(reqBytePtr, typeof(QryCrdtSpecStkRiskData));
                records.Add(record);
                reqBytePtr = System.IntPtr.Add(reqBytePtr, structSize);
            }
        }
        finally
        {
            FreeHGlobal(bakPtr);
        }

        return records;
    }
}
