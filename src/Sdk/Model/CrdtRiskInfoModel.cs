using System;
using HSUCF.WPF.Core;

// ReSharper disable once CheckNamespace
namespace OBLELIN.CrdtRisk.Sdk.Model
{
    /// <summary>
    /// 证券类型融资折算率查询返回模型
    /// </summary>
    public class F10314_Info: ViewModelBase
    {
        /// <summary>
        /// 创业板融资折算率
        /// </summary>
        public double GemFinQuote { get { return GetValue(() => GemFinQuote); } set { SetValue(() => GemFinQuote, value); } }
        /// <summary>
        /// 科创板融资折算率
        /// </summary>
        public double StibFinQuote { get { return GetValue(() => StibFinQuote); } set { SetValue(() => StibFinQuote, value); } }
        /// <summary>
        /// 融资总折算率
        /// </summary>
        public double TotalFinQuote { get { return GetValue(() => TotalFinQuote); } set { SetValue(() => TotalFinQuote, value); } }
        /// <summary>
        /// 融券总折算率
        /// </summary>
        public double TotalSloQuote { get { return GetValue(() => TotalSloQuote); } set { SetValue(() => TotalSloQuote, value); } }
    }

    /// <summary>
    /// 信用风险控制信息查询返回模型
    /// </summary>
    public class F10268_Info : ViewModelBase
    {
        /// <summary>
        /// 信用风控类目编号
        /// </summary>
        public int CrdtRiskNo { get { return GetValue(() => CrdtRiskNo); } set { SetValue(() => CrdtRiskNo, value); } }
        /// <summary>
        /// 信用风控指标类型：
        /// '0'-单一标的证券融资买入额与两融余额的比例；
        /// '1'-单一标的证券融资买入额与公司净资本的比例；
        /// '2'-单一标的证券融券卖出量与流通股的比例；
        /// '3'-经纪理财融出资金与资产净值的比例；
        /// '4'-公募基金融出资金与资产净值的比例；
        /// '5'-私募基金融出资金与净资本的比例；
        /// '7'-融资买入负债总额与净资产的比例；
        /// '8'-融券卖出负债总额与净资产的比例；
        /// '9'-定增股票融资上限；
        /// 'A'-融资买入可用担保物折算率；
        /// 'B'-融券卖出可用担保物折算率；
        /// 'C'-单一标的证券资金偿还额占其持股量的比例；
        /// 'D'-单一标的证券股份偿还量与其持股量的比例；
        /// 'E'-单一标的证券买入委托额占日均成交额的比例；
        /// 'F'-单一标的证券融资买入额占账户净值的比例；
        /// 'G'-单一标的证券融资买入额占持股量的比例；
        /// 'H'-单一标的证券融资买入额占持股市值比例；
        /// 'I'-单一账户单一标的证券融资买入额占当日融资买入额的比例；
        /// 'J'-单一账户单一标的证券融资买入额占累计融资买入额的比例；
        /// 'K'-单一账户单一标的证券融券卖出量占当日融券卖出量的比例；
        /// 'L'-单一账户单一标的证券融券卖出量占累计融券卖出量的比例
        /// </summary>
        public char CrdtRiskType { get { return GetValue(() => CrdtRiskType); } set { SetValue(() => CrdtRiskType, value); } }
        /// <summary>
        /// 信用风控指标值，如果是比例，取小数值
        /// </summary>
        public Decimal CrdtRiskValue { get { return GetValue(() => CrdtRiskValue); } set { SetValue(() => CrdtRiskValue, value); } }
        /// <summary>
        /// 信用风控指标状态：
        /// '1'-超过警戒线且未预警；
        /// '2'-已预警；
        /// '3'-超过限额禁止交易（超过限额且未预警）；
        /// '4'-已禁止交易（超过限额但已预警）；
        /// 'N'-未超过
        /// </summary>
        public char CrdtRiskStatus { get { return GetValue(() => CrdtRiskStatus); } set { SetValue(() => CrdtRiskStatus, value); } }
        /// <summary>
        /// 转换值，假如控制的指标值是万分之一，转换为0.0001
        /// </summary>
        public string ConvertValue { get { return GetValue(() => ConvertValue); } set { SetValue(() => ConvertValue, value); } }
        /// <summary>
        /// 风控标题
        /// </summary>
        public string RiskCaption{ get { return GetValue(() => RiskCaption); } set { SetValue(() => RiskCaption, value); } }
        /// <summary>
        /// 是否被修改
        /// </summary>
        public bool Changed { get { return GetValue(() => Changed); } set { SetValue(() => Changed, value); } }

    }

    /// <summary>
    /// 特定证券风险参数查询返回模型
    /// </summary>
    public class F10272_Info : ViewModelBase
    {
        /// <summary>
        /// 证券类型：'0'-股票；'1'-ETF
        /// </summary>
        public char ETFType { get { return GetValue(() => ETFType); } set { SetValue(() => ETFType, value); } }
        /// <summary>
        /// 证券代码
        /// </summary>
        public string StockCode { get { return GetValue(() => StockCode); } set { SetValue(() => StockCode, value); } }
        /// <summary>
        /// 最大维持担保比例
        /// </summary>
        public double MaintFactMax { get { return GetValue(() => MaintFactMax); } set { SetValue(() => MaintFactMax, value); } }
        /// <summary>
        /// 最大担保权重
        /// </summary>
        public double GuarFactMax { get { return GetValue(() => GuarFactMax); } set { SetValue(() => GuarFactMax, value); } }
    }

    /// <summary>
    /// 总标的建仓情况查询返回模型
    /// </summary>
    public class QryCrdtTotalData : ViewModelBase
    {
        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustomName { get { return GetValue(() => CustomName); } set { SetValue(() => CustomName, value); } }
        /// <summary>
        /// 资产配置
        /// </summary>
        public double AssetAllocation { get { return GetValue(() => AssetAllocation); } set { SetValue(() => AssetAllocation, value); } }
        /// <summary>
        /// 信用类型
        /// </summary>
        public char CreditType { get { return GetValue(() => CreditType); } set { SetValue(() => CreditType, value); } }
        /// <summary>
        /// 负债数
        /// </summary>
        public double LiabilitiesNum { get { return GetValue(() => LiabilitiesNum); } set { SetValue(() => LiabilitiesNum, value); } }
        /// <summary>
        /// 合同编号
        /// </summary>
        public string ContractNo { get { return GetValue(() => ContractNo); } set { SetValue(() => ContractNo, value); } }
        /// <summary>
        /// 风险值（比例 / 10000）
        /// </summary>
        public decimal RiskValue { get { return GetValue(() => RiskValue); } set { SetValue(() => RiskValue, value); } }
    }
}
