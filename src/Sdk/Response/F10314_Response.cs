namespace OBLELIN.CrdtRisk.Sdk.Response;

using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Sdk;
using System.Runtime.CompilerServices;
using OBLELIN.CrdtRisk.Sdk.Model;
using static HSUF.TCP.Core.Utility.StructUtil;

/// <summary>
/// 信用风险-合并信用可用
/// </summary>
public class F10314_Response : TcpBaseResponse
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
    /// Always refers back to this instance after Parser runs.
    /// </summary>
    private F10314_Response response;

    /// <summary>
    /// Gets or sets 响应实例.
    /// </summary>
    public F10314_Response F10314Response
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

    /// <summary>
    /// A single record rather than a list. It stays at its default value when the reply is an
    /// error.
    /// </summary>
    private QryCrdtTotalRiskMulData infoList;

    /// <summary>
    /// Initializes a new instance of the <see cref="F10314_Response"/> class.
    /// </summary>
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public F10314_Response()
    {
        this.InfoList = default;
    }

    /// <summary>
    /// Gets or sets Info.
    /// </summary>
    public QryCrdtTotalRiskMulData InfoList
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
        // IsError must be set before the branch below reads it.
        this.SetIsErrorAndErrorMessage(ar);

        if (this.IsError)
        {
            // The error struct is read and then discarded. The error state comes from
            // SetIsErrorAndErrorMessage.
            _ = BytesToStruct<TcpError>(ar);
        }
        else
        {
            // This reads the whole reply as one struct from offset 0, with no message or business
            // header stripped, unlike the list-based replies.
            this.InfoList = BytesToStruct<QryCrdtTotalRiskMulData>(ar);
        }

        // Assigned after either branch, so it is set even on error.
        this.F10314Response = this;
    }
}
