namespace OBLELIN.CrdtRisk.Sdk.Response;

using HSUF.TCP.Core.Sdk;

/// <summary>
/// 修改特定证券风险参数响应: the reply carries only its header, or the error.
/// </summary>
public class F10319_Response : TcpBaseResponse
{
    /// <summary>
    /// 响应.
    /// </summary>
    public F10319_Response F10319Response;

    /// <summary>
    /// 响应报文解析.
    /// </summary>
    /// <param name="ar">二进制应答数据.</param>
    public override void Parser(byte[] ar)
    {
        this.SetIsErrorAndErrorMessage(ar);
        this.F10319Response = this;
    }
}
