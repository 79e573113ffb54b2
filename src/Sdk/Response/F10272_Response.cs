namespace OBLELIN.CrdtRisk.Sdk.Response;

using OBLELIN.CrdtRisk.Sdk.Model;

/// <summary>
/// 特定证券风险参数查询响应.
/// </summary>
public class F10272_Response : TcpListResponse<QryCredSpecStkData>
{
    /// <summary>
    /// 响应.
    /// </summary>
    public F10272_Response F10272Response => this;
}
