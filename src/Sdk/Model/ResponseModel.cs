using System;
using System.Runtime.InteropServices;
using HSUF.TCP.Core.Business.Model;

namespace OBLELIN.CrdtRisk.Sdk.Model
{
    /// <summary>
    /// 信用风控信息查询返回数据结构[F10268]
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct QryCrdtRiskData
    {
        /// <summary>
        /// 信用风控指标值，如果是比例，取小数值
        /// </summary>
        public Double CrdtRiskValue;
        /// <summary>
        /// 信用风控类目编号
        /// </summary>
        public Int32 CrdtRiskNo;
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
        public Char CrdtRiskType;
        /// <summary>
        /// 信用风控指标状态：
        /// '1'-超过警戒线且未预警；
        /// '2'-已预警；
        /// '3'-超过限额禁止交易（超过限额且未预警）；
        /// '4'-已禁止交易（超过限额但已预警）；
        /// 'N'-未超过
        /// </summary>
        public Char CrdtRiskStatus;
        /// <summary>
        /// 查询总量
        /// </summary>
        public Int32 RowCount;
        /// <summary>
        /// 转换值，假如控制的指标值是万分之一，转换为0.0001
        /// </summary>
        public Double ConvertValue;
    }

    /// <summary>
    /// 个股单投资者风险详情查询返回数据结构[F11295]
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct QryCrdtSpecStkRiskData
    {
        /// <summary>
        /// 交易市场类型：
        /// SSE-沪A；
        /// SZSE-深A；
        /// SHBS-沪B；
        /// SZBS–深B；
        /// HK-港股通
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        public String ExchangeType;
        /// <summary>
        /// 证券代码
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
        public String StockCode;
        /// <summary>
        /// 信用风控参数编号
        /// </summary>
        public Int32 CrdtRiskParamNo;
        /// <summary>
        /// 信用风险控制指标类型：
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
        public Char CrdtRiskType;
        /// <summary>
        /// 信用风险控制值，比例要转换为小数
        /// </summary>
        public Double CrdtRiskValue;
        /// <summary>
        /// 信用风险控制处理状态
        /// '1'-超过警戒线且未预警；
        /// '2'-超过警戒线但人工已预警；
        /// '3'-超过限额禁止交易；
        /// '4'-超过限额但人工已禁止
        /// </summary>
        public Char CrdtRiskStatus;
        /// <summary>
        /// 资金账号
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 19)]
        public String FundAccount;
        /// <summary>
        /// 沪深300指数成分股标识：
        /// 0：非沪深300指数成份股
        /// 1：沪深300指数成份股
        /// </summary>
        public Char IndexKind;
        /// <summary>
        /// 创业板/科创板股票标识
        /// 0：非创业板/科创板股票；
        /// 1：创业板股票；
        /// 2：科创板股票；
        /// 3：科创板股票，盘中已停牌
        /// </summary>
        public Char ComponentFlag;
        /// <summary>
        /// 转换值，假如控制的指标值是万分之一，转换为0.0001
        /// </summary>
        public Double ConvertValue;
        /// <summary>
        /// 总记录数
        /// </summary>
        public Int32 RowCount;
    }

    /// <summary>
    /// 融资标的折算率查询返回数据结构[F10315]
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct QryCrdtTotalStkRiskData
    {
        /// <summary>
        /// 证券代码
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
        public String StockCode;
        /// <summary>
        /// 标的证券交易市场类型：
        /// SSE-沪A；
        /// SZSE-深A；
        /// SHBS-沪B；
        /// SZBS–深B；
        /// HK-港股通
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        public String ExchangeType;
        /// <summary>
        /// 持仓市值
        /// </summary>
        public Int64 HolderAmount;
        /// <summary>
        /// 担保品价值
        /// </summary>
        public Int64 TotalAssureAmount;
        /// <summary>
        /// 偿还金额
        /// </summary>
        public Int64 TotalBackAmount;
        /// <summary>
        /// 买入委托金额
        /// </summary>
        public Int64 TotalBuyEntrustAmount;
        /// <summary>
        /// 融资买入金额
        /// </summary>
        public Int64 TotalFinBuyAmount;
        /// <summary>
        /// 融资已用额度
        /// </summary>
        public Double FinUsedQuota;
        /// <summary>
        /// 融券已用额度
        /// </summary>
        public Double SloUsedQuota;
        /// <summary>
        /// 查询总量
        /// </summary>
        public Int32 RowCount;
    }

    /// <summary>
    /// 证券类型融资折算率查询返回数据结构[F10314]
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct QryCrdtTotalRiskMulData
    {
        /// <summary>
        /// 通讯协议消息头（自动包含）
        /// </summary>
        public TcpMsgHeader Header;
        /// <summary>
        /// 创业板融资折算率
        /// </summary>
        public Double GemFinQuote;
        /// <summary>
        /// 科创板融资折算率
        /// </summary>
        public Double StibFinQuote;
        /// <summary>
        /// 融资总折算率
        /// </summary>
        public Double TotalFinQuote;
        /// <summary>
        /// 融券总折算率
        /// </summary>
        public Double TotalSloQuote;
    }

    /// <summary>
    /// 特定证券风险参数查询返回数据结构[F10272]
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct QryCredSpecStkData
    {
        /// <summary>
        /// 证券类型：'0'-股票；'1'-ETF
        /// </summary>
        public Char ETFType;
        /// <summary>
        /// 证券代码
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
        public String StockCode;
        /// <summary>
        /// 最大维持担保比例
        /// </summary>
        public Double MaintFactMax;
        /// <summary>
        /// 最大担保权重
        /// </summary>
        public Double GuarFactMax;
        /// <summary>
        /// 查询总量
        /// </summary>
        public Int32 RowCount;
    }

    /// <summary>
    /// 总标的建仓情况查询返回数据结构[F1500]
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct QryCrdtTotalPositionData
    {
        /// <summary>
        /// 客户名称
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
        public String CustomName;
        /// <summary>
        /// 资产配置
        /// </summary>
        public Double AssetAllocation;
        /// <summary>
        /// 信用类型
        /// </summary>
        public Char CreditType;
        /// <summary>
        /// 负债数
        /// </summary>
        public Double LiabilitiesNum;
        /// <summary>
        /// 合同编号
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 33)]
        public String ContractNo;
        /// <summary>
        /// 比例（万分比）
        /// </summary>
        public Int32 Scale;
    }
}
