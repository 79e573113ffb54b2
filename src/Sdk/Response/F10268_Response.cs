/*
 * Turns the binary reply of a credit-risk-degree query into a list of QryCrdtRiskData records.
 * Parser lets the base class set the error state. Only on success does it strip the message
 * header, read and strip the business header, and pass the body with the header's record count to
 * ReadData. The count, position sequence number and flags are kept in static fields, shared by all
 * instances and overwritten by each successful parse.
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
/// 信用风险度查询响应.
/// </summary>
public class F10268_Response : TcpBaseResponse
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
    public F10268_Response F10268Response;
    private List<QryCrdtRiskData> infoList;

    /// <summary>
    /// Initializes a new instance of the <see cref="F10268_Response"/> class.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public F10268_Response()
    {
        this.InfoList = new List<QryCrdtRiskData>();
    }

    /// <summary>
    /// Gets or sets Info.
    /// </summary>
    public List<QryCrdtRiskData> InfoList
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
        // Must come first, since IsError, tested below, is set here.
        this.SetIsErrorAndErrorMessage(ar);

        if (!this.IsError)
        {
            var msgData = this.FilterMsgHeader(ar); // 去消息头
            var bizHeader = BytesToStruct<BizRspHeader>(msgData);
            var bizData = this.FilterBizHeader(msgData, bizHeader); // 去业务头
            var infoList = this.ReadData(bizData, bizHeader.uResponseStructCount); // 去信息正文

            // On an error reply these statics keep the values of the previous successful parse.
            ResponseCount = bizHeader.uResponseStructCount;
            RspPosStr = bizHeader.szPositionSequenceNumber;
            uFlags = bizHeader.uFlags;
            this.InfoList = infoList;
        }

        // Runs on both paths, so even an error reply leaves the self-reference set, with InfoList
        // unchanged (empty for a fresh instance).
        this.F10268Response = this;
    }

    /// <summary>
    /// 解析报文正文.
    /// </summary>
    /// <param name="ar">二进制应答内容.</param>
    /// <param name="count">记录数量.</param>
    /// <returns>解析后的响应实例.</returns>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public List<QryCrdtRiskData> ReadData(byte[] ar, int count)
    {
        var records = new List<QryCrdtRiskData>();
        var structSize = SizeOf(typeof(QryCrdtRiskData));
        if (ar == null)
        {
            throw new System.ArgumentNullException(nameof(ar));
        }

        // Integer division counts only whole records: with 250 bytes and a 100-byte struct at most
        // 2 are allowed, so the copy below never reads past the array.
        if (count < 0 || count > ar.Length / structSize)
        {
            throw new System.ArgumentOutOfRangeException(nameof(count));
        }

        var reqStructSize = structSize * count;
        var reqBytePtr = AllocHGlobal(reqStructSize);
        // The start address is kept because reqBytePtr moves through the block and FreeHGlobal
        // needs the original pointer.
        var bakPtr = reqBytePtr;

        try
        {
            Copy(ar, 0, reqBytePtr, reqStructSize);

            for (var i = 0; i < count; ++i)
            {
                var record = (QryCrdtRiskData)PtrToStructure(reqBytePtr, typeof(QryCrdtRiskData));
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
