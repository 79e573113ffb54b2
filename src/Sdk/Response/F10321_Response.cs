namespace OBLELIN.CrdtRisk.Sdk.Response;

using HSUF.TCP.Core.Sdk;

/// <summary>
/// 个股单投资者风险处理响应: the reply carries only its header, or the error.
/// </summary>
public class F10321_Response : TcpBaseResponse
{
    /// <summary>
    /// 响应.
    /// </summary>
    public F10321_Response F10321Response;

    /// <summary>
    /// 响应报文解析.
    /// </summary>
    /// <param name="ar">二进制应答数据.</param>
    public override void Parser(byte[] ar)
    {
        this.SetIsErrorAndErrorMessage(ar);
        this.F10321Response = this;
    }
}
