using System;
using System.Runtime.InteropServices;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Business.Utility;
using HSUF.TCP.Core.Sdk;
using OBLELIN.CrdtRisk.Sdk.Response;

// ReSharper disable once CheckNamespace
namespace OBLELIN.CrdtRisk.Sdk.Request
{
    #region 基础服务

    /// <summary>
    /// 信用风控信息查询[F10268]
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct F10268_Request : ITcpRequest<F10268_Response>
    {
        /// <summary>
        /// 通讯协议消息头（自动包含）
        /// </summary>
        [CloneField(ESwitch.Off)]
        public TcpMsgHeader header;
        /// <summary>
        /// 业务扩展头
        /// </summary>
        [CloneField(ESwitch.Off)]
        public BizReqHeader BizReq;
        /// <summary>
        /// 信用风控类目编号
        /// </summary>
        [CloneField(ESwitch.On)]
        public int CrdtRiskNo;
        /// <summary>
        /// 查询总量
        /// </summary>
        [CloneField(ESwitch.On)]
        public int TotalAction;
    }

    /// <summary>
    /// 融资标的折算率查询[F10315]
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct F10315_Request : ITcpRequest<F10315_Response>
    {
        /// <summary>
        /// 通讯协议消息头（自动包含）
        /// </summary>
        [CloneField(ESwitch.Off)]
        public TcpMsgHeader header;
        /// <summary>
        /// 业务扩展头
        /// </summary>
        [CloneField(ESwitch.Off)]
        public BizReqHeader BizReq;
        /// <summary>
        /// 证券代码
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
        [CloneField(ESwitch.On)]
        public string StockCode;
        /// <summary>
        /// 标的证券交易市场类型：
        /// SSE-沪A；
        /// SZSE-深A；
        /// SHBS-沪B；
        /// SZBS–深B；
        /// HK-港股通
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        [CloneField(ESwitch.On)]
        public string ExchangeType;
        /// <summary>
        /// 查询总量
        /// </summary>
        [CloneField(ESwitch.On)]
        public int TotalAction;
    }

    /// <summary>
    /// 证券类型融资折算率查询[F10314]
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct F10314_Request : ITcpRequest<F10314_Response>
    {
        /// <summary>
        /// 通讯协议消息头（自动包含）
        /// </summary>
        [CloneField(ESwitch.Off)]
        public TcpMsgHeader header;
        /// <summary>
        /// 业务扩展头
        /// </summary>
        [CloneField(ESwitch.Off)]
        public BizReqHeader BizReq;
        /// <summary>
        /// 信用风控类目编号
        /// 值为0
        /// </summary>
        [CloneField(ESwitch.On)]
        public int CrdtRiskNo;
        /// <summary>
        /// 查询总量
        /// 值为0
        /// </summary>
        [CloneField(ESwitch.On)]
        public int TotalAction;
    }
    /// <summary>
    /// 修改信用风险控制状态[F10317]
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct F10317_Request : ITcpRequest<F10317_Response>
    {
        /// <summary>
        /// 通讯协议消息头（自动包含）
        /// </summary>
        [CloneField(ESwitch.Off)]
        public TcpMsgHeader header;
        /// <summary>
        /// 业务扩展头
        /// </summary>
        [CloneField(ESwitch.Off)]
        public BizReqHeader BizReq;
        /// <summary>
        /// 预警信息编号
        /// </summary>
        [CloneField(ESwitch.On)]
        public int CrdtRiskNo;
        /// <summary>
        /// 信用风险控制具体状态
        /// '1'：忽略风险；
        /// '2' ：人工控制；
        /// '3' ：临时放开；
        /// '4' ：限制交易；
        /// '5' ：禁止交易；
        /// '6' ：暂停业务；
        /// '7' ：终止业务；
        /// '8' ：平仓；
        /// '9' ：强制平仓 ；
        /// 'A' ：不平仓；
        /// '0'：保持原值不变
        /// </summary>
        [CloneField(ESwitch.On)]
        public Char CrdtRiskStatus;
    }

    /// <summary>
    /// 特定证券风险参数查询[F10272]
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct F10272_Request : ITcpRequest<F10272_Response>
    {
        /// <summary>
        /// 通讯协议消息头（自动包含）
        /// </summary>
        [CloneField(ESwitch.Off)]
        public TcpMsgHeader header;
        /// <summary>
        /// 业务扩展头
        /// </summary>
        [CloneField(ESwitch.Off)]
        public BizReqHeader BizReq;
        /// <summary>
        /// 查询总量
        /// </summary>
        [CloneField(ESwitch.On)]
        public int TotalAction;
    }

    /// <summary>
    /// 修改特定证券风险参数[F10319]
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct F10319_Request : ITcpRequest<F10319_Response>
    {
        /// <summary>
        /// 通讯协议消息头（自动包含）
        /// </summary>
        [CloneField(ESwitch.Off)]
        public TcpMsgHeader header;
        /// <summary>
        /// 证券类型：'0'-股票；'1'-ETF
        /// </summary>
        [CloneField(ESwitch.On)]
        public Char ETFType;
        /// <summary>
        /// 证券代码
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
        [CloneField(ESwitch.On)]
        public String StockCode;
        /// <summary>
        /// 最大维持担保比例
        /// </summary>
        [CloneField(ESwitch.On)]
        public Double MaintFactMax;
        /// <summary>
        /// 最大担保权重
        /// </summary>
        [CloneField(ESwitch.On)]
        public Double GuarFactMax;
    }

    /// <summary>
    /// 总标的建仓情况查询[F1500]
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct F1500_Request : ITcpRequest<F1500_Response>
    {
        /// <summary>
        /// 通讯协议消息头（自动包含）
        /// </summary>
        [CloneField(ESwitch.Off)]
        public TcpMsgHeader header;
    }

    #endregion

    #region SPC中间层服务
    /// <summary>
    /// 查询个股单投资者风险详情查询[F11295]
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct F11295_Request : ITcpRequest<F11295_Response>
    {
        /// <summary>
        /// 通讯协议消息头（自动包含）
        /// </summary>
        [CloneField(ESwitch.Off)]
        public TcpMsgHeader header;
        /// <summary>
        /// 业务扩展头
        /// </summary>
        [CloneField(ESwitch.Off)]
        public BizReqHeader BizReq;
        /// <summary>
        /// 交易市场类型：
        /// SSE-沪A；
        /// SZSE-深A；
        /// SHBS-沪B；
        /// SZBS–深B；
        /// HK-港股通
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        [CloneField(ESwitch.On)]
        public String ExchangeType;
        /// <summary>
        /// 证券代码
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
        [CloneField(ESwitch.On)]
        public String StockCode;
        /// <summary>
        /// 信用风控参数编号
        /// </summary>
        [CloneField(ESwitch.On)]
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
        [CloneField(ESwitch.On)]
        public Char CrdtRiskType;
        /// <summary>
        /// 资金账号
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 19)]
        [CloneField(ESwitch.On)]
        public String FundAccount;
        /// <summary>
        /// 沪深300指数成分股标识：
        /// 0：非沪深300指数成份股
        /// 1：沪深300指数成份股
        /// </summary>
        [CloneField(ESwitch.On)]
        public Char IndexKind;
        /// <summary>
        /// 创业板/科创板股票标识：
        /// 0：非创业板/科创板股票；
        /// 1：创业板股票；
        /// 2：科创板股票；
        /// 3：科创板股票，盘中已停牌
        /// </summary>
        [CloneField(ESwitch.On)]
        public Char ComponentFlag;
        /// <summary>
        /// 查询总量
        /// </summary>
        [CloneField(ESwitch.On)]
        public Int32 TotalAction;
    }

    /// <summary>
    /// 个股单投资者风险处理[F10321]
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct F10321_Request : ITcpRequest<F10321_Response>
    {
        /// <summary>
        /// 通讯协议消息头（自动包含）
        /// </summary>
        [CloneField(ESwitch.Off)]
        public TcpMsgHeader header;
        /// <summary>
        /// 业务扩展头
        /// </summary>
        [CloneField(ESwitch.Off)]
        public BizReqHeader BizReq;
        /// <summary>
        /// 交易市场类型：
        /// SSE-沪A；
        /// SZSE-深A；
        /// SHBS-沪B；
        /// SZBS–深B；
        /// HK-港股通
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
        [CloneField(ESwitch.On)]
        public String ExchangeType;
        /// <summary>
        /// 证券代码
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 7)]
        [CloneField(ESwitch.On)]
        public String StockCode;
        /// <summary>
        /// 信用风控参数编号
        /// </summary>
        [CloneField(ESwitch.On)]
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
        [CloneField(ESwitch.On)]
        public Char CrdtRiskType;
        /// <summary>
        /// 资金账号
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 19)]
        [CloneField(ESwitch.On)]
        public String FundAccount;
        /// <summary>
        /// 沪深300指数成分股标识：
        /// 0：非沪深300指数成份股
        /// 1：沪深300指数成份股
        /// </summary>
        [CloneField(ESwitch.On)]
        public Char IndexKind;
        /// <summary>
        /// 创业板/科创板股票标识：
        /// 0：非创业板/科创板股票；
        /// 1：创业板股票；
        /// 2：科创板股票；
        /// 3：科创板股票，盘中已停牌
        /// </summary>
        [CloneField(ESwitch.On)]
        public Char ComponentFlag;
        /// <summary>
        /// 信用风险控制具体状态
        /// '1'：忽略风险；
        /// '2' ：人工控制；
        /// '3' ：临时放开；
        /// '4' ：限制交易；
        /// '5' ：禁止交易；
        /// '6' ：暂停业务；
        /// '7' ：终止业务；
        /// '8' ：平仓；
        /// '9' ：强制平仓 ；
        /// 'A' ：不平仓；
        /// '0'：保持原值不变
        /// </summary>
        [CloneField(ESwitch.On)]
        public Char CrdtRiskStatus;
    }
    #endregion
}
