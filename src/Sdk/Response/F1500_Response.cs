namespace OBLELIN.CrdtRisk.Sdk.Response;

using OBLELIN.CrdtRisk.Sdk.Model;

/// <summary>
/// 总标的建仓情况查询响应.
/// </summary>
public class F1500_Response : TcpListResponse<QryCrdtTotalPositionData>
{
    /// <summary>
    /// 响应.
    /// </summary>
    public F1500_Response F1500Response => this;
}
