/*
 * Turns the binary reply for combined credit availability into a list of QryCrdtTotalStkRiskData
 * records. Parser relies on the base class for the error check. On success it removes the message
 * header, reads and removes the business header, and gives the body plus the header's record count
 * to ReadData. ReadData then marshals fixed-size records out of an unmanaged copy. Paging values
 * from the header go to static fields, shared across instances, which only successful parses
 * update.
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
/// 信用风险-合并信用可用
/// </summary>
public class F10315_Response : TcpBaseResponse
{
    /// <summary>
    /// 记录响应总数.
    /// </summary>
    public static int ResponseCount;

    /// <summary>
    /// 本次响应起始位标记.
    /// </summary>
    public static long RspPosStr;

    /// <summary>
    /// 上次响应起始位标记.
    /// </summary>
    public static sbyte uFlags;

    /// <summary>
    /// 响应.
    /// </summary>
    public F10315_Response F10315Response;
    private List<QryCrdtTotalStkRiskData> infoList;

    /// <summary>
    /// Initializes a new instance of the <see cref="F10315_Response"/> class.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public F10315_Response()
    {
        this.InfoList = new List<QryCrdtTotalStkRiskData>();
    }

    /// <summary>
    /// Gets or sets Info.
    /// </summary>
    public List<QryCrdtTotalStkRiskData> InfoList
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
        // IsError, checked next, is set by this call, so the order matters.
        this.SetIsErrorAndErrorMessage(ar);

        if (!this.IsError)
        {
            var msgData = this.FilterMsgHeader(ar); // 去消息头
            var bizHeader = BytesToStruct<BizRspHeader>(msgData);
            var bizData = this.FilterBizHeader(msgData, bizHeader); // 去业务头
            // If the header's count exceeds what the body can hold, ReadData throws
            // ArgumentOutOfRangeException and none of the fields below are updated.
            var infoList = this.ReadData(bizData, bizHeader.uResponseStructCount); // 去信息正文

            ResponseCount = bizHeader.uResponseStructCount;
            RspPosStr = bizHeader.szPositionSequenceNumber;
            uFlags = bizHeader.uFlags;
            this.InfoList = infoList;
        }

        // Assigned even for error replies, when InfoList keeps its previous value.
        this.F10315Response = this;
    }

    /// <summary>
    /// 解析报文正文.
    /// </summary>
    /// <param name="ar">二进制应答内容.</param>
    /// <param name="count">记录数量.</param>
    /// <returns>解析后的响应实例.</returns>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public List<QryCrdtTotalStkRiskData> ReadData(byte[] ar, int count)
    {
        var records = new List<QryCrdtTotalStkRiskData>();
        var structSize = SizeOf(typeof(QryCrdtTotalStkRiskData));
        if (ar == null)
        {
            throw new System.ArgumentNullException(nameof(ar));
        }

        // Bounds count by whole records: with 200 bytes and a 64-byte struct, 200 / 64 = 3, so a
        // count of 4 is refused.
        if (count < 0 || count > ar.Length / structSize)
        {
            throw new System.ArgumentOutOfRangeException(nameof(count));
        }

        var reqStructSize = structSize * count;
        var reqBytePtr = AllocHGlobal(reqStructSize);
        var bakPtr = reqBytePtr;

        try
        {
            // Copies exactly structSize * count bytes; for count 3 and a 64-byte struct that is
            // 192 bytes, read back at offsets 0, 64 and 128.
            Copy(ar, 0, reqBytePtr, reqStructSize);

            for (var i = 0; i < count; ++i)
            {
                var record = (QryCrdtTotalStkRiskData)PtrToStructure(reqBytePtr, typeof(QryCrdtTotalStkRiskData));
                records.Add(record);
                reqBytePtr = System.IntPtr.Add(reqBytePtr, structSize);
            }
        }
        finally
        {
            // Runs even if marshalling throws, so the unmanaged block is released in every case.
            FreeHGlobal(bakPtr);
        }

        return records;
    }
}
