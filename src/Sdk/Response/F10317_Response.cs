/*
 * Decodes a single TcpChangedRiskStatus record from the reply sent when a pledged-security limit
 * changes. Parser runs the base error check. On success it reads one record straight from offset 0
 * of the raw reply, with no message or business header removed, and stores it in Info. Unlike the
 * list-based replies, this class keeps no static paging fields and returns one value rather than a
 * list.
 */
namespace OBLELIN.CrdtRisk.Sdk.Response;

using HSUF.TCP.Core.Sdk;
using System.Runtime.CompilerServices;
using OBLELIN.CrdtRisk.Common.Sdk.Model;
using static HSUF.TCP.Core.Utility.StructUtil;
using static System.Runtime.InteropServices.Marshal;

/// <summary>
/// （仅限两融用户）.
/// 
/// 担保证券限额修改（提醒），触发交易监听器需要执行的操作
/// </summary>
public class F10317_Response : TcpBaseResponse
{
    private F10317_Response response;

    /// <summary>
    /// Gets or sets 响应实例.
    /// </summary>
    public F10317_Response F10317Response
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        get
        {
            return response;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        set
        {
            response = value;
        }
    }

    private TcpChangedRiskStatus info;

    /// <summary>
    /// Initializes a new instance of the <see cref="F10317_Response"/> class.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public F10317_Response()
    {
        this.Info = default;
    }

    /// <summary>
    /// Gets or sets Info.
    /// </summary>
    public TcpChangedRiskStatus Info
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        get
        {
            return info;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        set
        {
            info = value;
        }
    }

    /// <summary>
    /// 响应报文解析.
    /// </summary>
    /// <param name="ar">二进制应答数据.</param>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public override void Parser(byte[] ar)
    {
        this.SetIsErrorAndErrorMessage(ar);

        if (!this.IsError)
        {
            // Count 1 means the reply must hold at least one full record; a shorter array makes
            // ReadData throw ArgumentOutOfRangeException out of Parser.
            var infoList = this.ReadData(ar, 1); // 去信息正文
            this.Info = infoList;
        }

        this.F10317Response = this;
    }

    /// <summary>
    /// 解析报文正文.
    /// </summary>
    /// <param name="ar">二进制应答内容.</param>
    /// <param name="count">记录数量.</param>
    /// <returns>解析后的响应实例.</returns>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public TcpChangedRiskStatus ReadData(byte[] ar, int count)
    {
        var record = default(TcpChangedRiskStatus);
        var structSize = SizeOf(typeof(TcpChangedRiskStatus));
        if (ar == null)
        {
            throw new System.ArgumentNullException(nameof(ar));
        }

        if (count < 0 || count > ar.Length / structSize)
        {
            throw new System.ArgumentOutOfRangeException(nameof(count));
        }

        // After the check above, structSize * count cannot exceed ar.Length, so the copy stays
        // within the array.
        var reqStructSize = structSize * count;
        var reqBytePtr = AllocHGlobal(reqStructSize);
        // Kept so FreeHGlobal receives the start of the block after the loop has advanced
        // reqBytePtr.
        var bakPtr = reqBytePtr;

        try
        {
            Copy(ar, 0, reqBytePtr, reqStructSize);

            for (var i = 0; i < count; ++i)
            {
                // Each pass overwrites record, so only the last one read is returned; with count 0
                // the default value comes back unchanged.
                record = (TcpChangedRiskStatus)PtrToStructure(reqBytePtr, typeof(TcpChangedRiskStatus));
                reqBytePtr = System.IntPtr.Add(reqBytePtr, structSize);
            }
        }
        finally
        {
            FreeHGlobal(bakPtr);
        }

        return record;
    }
}
