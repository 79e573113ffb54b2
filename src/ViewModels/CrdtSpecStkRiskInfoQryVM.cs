/*
 * Runs a paged query screen for per-stock credit risk records. Each query first asks function
 * 11295 for a row count and then for one page of rows, which become display items bound to the
 * view. Requests go to the host or the backup core, chosen in a combo whose value is also the
 * message type; the backup path uses a separately obtained token. Loading the view resets the
 * filters, fills the core combo and runs a first query, while paging requests only records at an
 * offset. Changing the selected record's risk status sends function 10321 and then reruns the
 * query from page one.
 */
using HSUCF.WPF.Controls;
using HSUCF.WPF.Core;
using HSUF.Framework.Core.Plugin;
using HSUF.Framework.Models;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Working;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using OBLELIN.CrdtRisk.Sdk.Request;
using OBLELIN.CrdtRisk.Sdk.Response;
using OBLELIN.CrdtRisk.Views;
using OBLELIN.Domain.Services;
using HSUF.Framework;

namespace OBLELIN.CrdtRisk.ViewModels
{
    /// <summary>
    /// 信用风险参数查询
    /// </summary>
    public class CrdtSpecStkRiskInfoQryVM : UfcViewModel
    {
        /// <summary>
        /// Page size, sent as the requested row count and also used as the multiplier for the
        /// paging offset.
        /// </summary>
        private ushort _uRequestNumber;             // 每次查询的最大行数
        /// <summary>
        /// Set only when the loaded command fires; paging reads it to skip queries while the view
        /// is not activated.
        /// </summary>
        private CrdtSpecStkRiskInfoQryView _view;

        public CrdtSpecStkRiskInfoQryVM()
        {
            _uRequestNumber = 50;
            // The code below only clears and refills this collection, so bindings keep the same
            // instance.
            F11295_InfoShow = new ObservableCollection<Sdk.Model.F11295_Info>();
            InitExchange();
        }

        #region Core状态数据绑定

        /// <summary>
        /// 核心状态显示
        /// </summary>
        public ObservableCollection<NameValue> CoreStatus_InfoShow
        {
            get { return GetValue(() => CoreStatus_InfoShow); }
            set { SetValue(() => CoreStatus_InfoShow, value); }
        }
        /// <summary>
        /// 当前选择的状态
        /// </summary>
        public NameValue CoreStatus
        {
            get { return GetValue(() => CoreStatus); }
            set { SetValue(() => CoreStatus, value); }
        }

        #endregion
        /// <summary>
        /// 页面索引
        /// </summary>
        public uint CurrIndex
        {
            get { return GetValue(() => CurrIndex); }
            set { SetValue(() => CurrIndex, value); }
        }
        /// <summary>
        /// 总记录条数
        /// </summary>
        public int TotalCount
        {
            get { return GetValue(() => TotalCount); }
            set { SetValue(() => TotalCount, value); }
        }
        /// <summary>
        /// 股票信用风险控制编号
        /// </summary>
        public int CrdtRiskParamNo
        {
            get { return GetValue(() => CrdtRiskParamNo); }
            set { SetValue(() => CrdtRiskParamNo, value); }
        }
        /// <summary>
        /// 交易市场列表
        /// </summary>
        public ObservableCollection<NameValue> ExchangeInfoList
        {
            get { return GetValue(() => ExchangeInfoList); }
            set { SetValue(() => ExchangeInfoList, value); }
        }
        /// <summary>
        /// 交易市场
        /// </summary>
        public NameValue ExchangeSelected
        {
            get { return GetValue(() => ExchangeSelected); }
            set { SetValue(() => ExchangeSelected, value); }
        }
        /// <summary>
        /// 证券代码
        /// </summary>
        public string TxtStockCode
        {
            get { return GetValue(() => TxtStockCode); }
            set { SetValue(() => TxtStockCode, value); }
        }
        /// <summary>
        /// 前段显示
        /// </summary>
        public ObservableCollection<Sdk.Model.F11295_Info> F11295_InfoShow
        {
            get { return GetValue(() => F11295_InfoShow); }
            set { SetValue(() => F11295_InfoShow, value); }
        }
        /// <summary>
        /// 选中的数据
        /// </summary>
        public Sdk.Model.F11295_Info SelectedItem
        {
            get { return GetValue(() => SelectedItem); }
            set { SetValue(() => SelectedItem, value); }
        }

        /// <summary>
        /// 界面加载时的命令
        /// </summary>
        public System.Windows.Input.ICommand PluginLoadedCommand
        {
            // Each get builds a new command; the view passes itself as the parameter, which is how
            // _view gets set.
            get { return new RelayCommand<CrdtSpecStkRiskInfoQryView>(PluginLoadedAction); }
        }

        /// <summary>
        /// 翻页 Command
        /// </summary>
        public System.Windows.Input.ICommand PageIndexChangeCommand
        {
            get { return new RelayCommand(PageIndexChangedAction); }
        }

        /// <summary>
        /// 查询按钮执行的命令
        /// </summary>
        public System.Windows.Input.ICommand BtnQryCommand
        {
            get { return new RelayCommand(BtnQryAction); }
        }

        /// <summary>
        /// 核心状态当前选择 Command
        /// </summary>
        public System.Windows.Input.ICommand CoreChangedCommand
        {
            get { return new RelayCommand(CoreChangedAction); }
        }

        /// <summary>
        /// 更新风控处理状态按钮执行的命令
        /// </summary>
        public System.Windows.Input.ICommand ChangeRiskStatusCommand
        {
            get { return new RelayCommand(ChangeRiskStatusAction); }
        }

        /// <summary>
        /// 数据加载
        /// </summary>
        /// <param name="o"></param>
        private void PluginLoadedAction(CrdtSpecStkRiskInfoQryView o)
        {
            _view = o;
            CrdtRiskParamNo = 0;
            TxtStockCode = "";
            // The core combo must be filled before querying, because F11295 reads CoreStatus.Value
            // for the message type and token choice.
            Init_Core_Combox();

            //设置默认查询（新功能不需要一直点击查询）
            BtnQryAction();
        }

        /// <summary>
        /// 初始化交易市场
        /// </summary>
        private void InitExchange()
        {
            ExchangeInfoList = new ObservableCollection<NameValue>
            {
                new NameValue
                {
                    // "!" is the all-markets value; F11295 also sends it when nothing is selected.
                    Value = "!",
                    Name = "全部"
                },
                new NameValue
                {
                    Value = "1",
                    Name = "上海"
                },
                new NameValue
                {
                    Value = "2",
                    Name = "深圳"
                }
            };
            ExchangeSelected = ExchangeInfoList.Where(n => n.Value == "!").FirstOrDefault();
        }
        /// <summary>
        /// 翻页事件
        /// </summary>
        private void PageIndexChanged()
        {
            // Runs the full query, so the list goes back to page one instead of loading the
            // current page.
            BtnQryAction();
        }

        /// <summary>
        /// 页面查询按钮
        /// </summary>
        private void BtnQryAction()
        {
            // A new query always starts at page one with no known total.
            CurrIndex = 1;
            TotalCount = 0;
            F11295_InfoShow.Clear();
            try
            {
                // Action 1 asks only for the row count, which sets TotalCount; the records call
                // with action 0 runs only if the count call reported no error.
                if (F11295(1))
                    F11295(0);//查询记录数之后再查询记录
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }
        }

        /// <summary>
        /// 初始化核心状态
        /// </summary>
        private void Init_Core_Combox()
        {
            // Parsed as hexadecimal: "2" gives 2 for the host and "22" gives 34 for the backup, so
            // the "34" checks elsewhere mean the backup core.
            var HostMsgType = Convert.ToInt32("2", 16);
            var backMsgType = Convert.ToInt32("22", 16);
            CoreStatus_InfoShow = new ObservableCollection<NameValue>
            {
                new NameValue
                {
                    Value = HostMsgType.ToString(),
                    Name = "主机"
                },
                new NameValue
                {
                    Value = backMsgType.ToString(),
                    Name = "备机"
                }
            };
            // The host entry is the default selection.
            CoreStatus = CoreStatus_InfoShow.FirstOrDefault();
        }

        /// <summary>
        /// Core状态切换时
        /// </summary>
        private void CoreChangedAction()
        {
            // Switching to the backup fetches a slave token first; if that fails the error is
            // logged and shown, but the query below still runs.
            if (CoreStatus.Value == "34")
            {
                try
                {
                    SvaleInfoServer.GetSLAVEToken();
                }
                catch (Exception ex)
                {
                    UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                    HsMessageBox.Show("备机登录失败，无法查询备机记录！", true);
                }
            }
            BtnQryAction();
        }

        /// <summary>
        /// 信用风险查询
        /// </summary>
        /// <returns></returns>
        private bool F11295(int ActionIn, long PositionSequenceNumber = 0)
        {
            // Set inside the ExecuteSync callback and returned after that call, so callers can
            // skip the records call after a failed count.
            bool success = true;
            // The combo value ("2" or "34") is converted straight into the message type byte.
            var tcpMsgHeader = new TcpMsgHeader
            {
                uFuncNo = 11295,
                uMsgType = Convert.ToByte(CoreStatus.Value)
            };
            if (CoreStatus.Value == "34")
            {
                // The backup core takes the token from the slave login, the host takes the main
                // connection token.
                tcpMsgHeader.uToken = SvaleInfoServer.SlaveToken;
            }
            else
            {
                tcpMsgHeader.uToken = TcpToken.Head.uToken;
            }
            // PositionSequenceNumber is the offset of the first row wanted: 0 for a new query,
            // (page - 1) * 50 when paging.
            var bizReqHeader = new BizReqHeader
            {
                szPositionSequenceNumber = PositionSequenceNumber,
                uRequestNumber = _uRequestNumber
            };
            _Context.CmdManger.QrySpecStkRiskInfoCommand
   .ExecuteSync(new F11295_Request()
   {
       header = tcpMsgHeader,
       BizReq = bizReqHeader,
       ExchangeType = ExchangeSelected == null ? "!" : ExchangeSelected.Value,
       CrdtRiskParamNo = CrdtRiskParamNo,
       StockCode = TxtStockCode,
       TotalAction = ActionIn
   }, (wr) =>
    {
        if (wr.Result.IsError)
        {
            success = false;

            // An error flag with error number 0 carries no usable message, so a generic
            // reply-error text is shown.
            if (wr.Result.ErrorNo == 0)
            {
                HsMessageBox.Show("应答异常！", true);
            }
            else
            {
                HsMessageBox.Show(wr.Result.ErrorMessage, true);
            }
            return;
        }
        else
        {
            success = true;
            // With action 0 each returned entry becomes a display row; with any other action each
            // entry only overwrites TotalCount, so the last entry's RowCount is kept.
            foreach (var m in wr.Result.InfoList)
            {
                if (ActionIn == 0)
                {
                    var item = new Sdk.Model.F11295_Info()
                    {
                        ExchangeType = m.ExchangeType,
                        StockCode = m.StockCode,
                        FundAccount = m.FundAccount,
                        CrdtRiskParamNo = m.CrdtRiskParamNo,
                        CrdtRiskType = m.CrdtRiskType,
                        IndexKind = m.IndexKind,
                        ComponentFlag = m.ComponentFlag,
                        CrdtRiskValue = Convert.ToDecimal(m.CrdtRiskValue),
                        CrdtRiskStatus = m.CrdtRiskStatus,
                        ConvertValue = m.ConvertValue.ToString(),
                        Changed = m.CrdtRiskStatus == '1'//是否已经处理
                    };
                    // Dictionary entry 31913, keyed by the parameter number, holds a prompt whose
                    // part after the first '/' is used as the caption.
                    string[] promptParts = HsufContext.UfcDic.GetSysDictionaryByDictEntry("31913", m.CrdtRiskParamNo.ToString()).DictPrompt.Trim().Split('/');
                    if (promptParts.Count() > 1)
                    {
                        // A unit of 万元 rescales the value, e.g. CrdtRiskValue 250000 becomes
                        // 250000 / 10000 = 25 and ConvertValue "25"; other units keep the raw
                        // value.
                        if (promptParts[1] == "万元")
                            item.ConvertValue = Convert.ToDecimal(m.CrdtRiskValue / 10000d).ToString();
                        //该风控参数显示标题；例:集中度不够，阈值、风险值
                        item.RiskCaption = promptParts[1];
                    }
                    //证券代码为空时显示为全部
                    if (item.StockCode.Equals(""))
                        item.StockCode = "!";
                    // Blank stock codes have been replaced by "!" here so the row reads the same
                    // as the all filter.
                    F11295_InfoShow.Add(item);
                }
                else
                {
                    // Count replies only update the total used by the pager; no rows are added.
                    TotalCount = m.RowCount;
                }
            }
        }
    });
            return success;
        }

        /// <summary>
        /// 页面翻页事件
        /// </summary>
        public void PageIndexChangedAction()
        {
            // Paging keeps TotalCount and the page index and requests only records, unlike
            // BtnQryAction, which resets both and asks for the count again.
            if (!_view.IsActivated)
                return;
            F11295_InfoShow.Clear();
            try
            {
                // With the 50-row page size, page 3 gives offset (3 - 1) * 50 = 100.
                F11295(0, (CurrIndex - 1) * _uRequestNumber);
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }
        }

        /// <summary>
        /// 更新信用风险处理状态
        /// </summary>
        private void ChangeRiskStatusAction()
        {
            // Status changes are refused while the backup core is selected.
            if (CoreStatus.Value == "34")
            {
                HsMessageBox.Show("备机不允许更新数据！", true);
                return;
            }
            // Without a selected row there is nothing to send, so the action quietly returns.
            if (SelectedItem == null)
                return;
            try
            {
                // F10321 only shows a success or failure message; the list is requeried from page
                // one either way so the shown status is reloaded.
                F10321();
                CurrIndex = 1;
                TotalCount = 0;
                F11295_InfoShow.Clear();
                if (F11295(1))
                    F11295(0);//查询记录数之后再查询记录
            }
            catch (Exception ex)
            {
                UcfContext.LogError(ex.Message + Environment.NewLine + ex.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }
        }

        /// <summary>
        /// Sends function 10321 for SelectedItem and reports the outcome; the caller checks first
        /// that a row is selected.
        /// </summary>
        private void F10321()
        {
            var tcpMsgHeader = new TcpMsgHeader
            {
                uFuncNo = 10321,
                uMsgType = Convert.ToByte(CoreStatus.Value)
            };
            if (CoreStatus.Value == "34")
            {
                tcpMsgHeader.uToken = SvaleInfoServer.SlaveToken;
            }
            else
            {
                tcpMsgHeader.uToken = TcpToken.Head.uToken;
            }
            // The selected row's identifying fields are sent back together with its current status
            // value.
            _Context.CmdManger.ModCrdtSpecRiskStatusCommand
    .ExecuteSync(new Sdk.Request.F10321_Request()
    {
        header = tcpMsgHeader,
        ExchangeType = SelectedItem.ExchangeType,
        StockCode = SelectedItem.StockCode,
        CrdtRiskParamNo = SelectedItem.CrdtRiskParamNo,
        FundAccount = SelectedItem.FundAccount,
        CrdtRiskType = SelectedItem.CrdtRiskType,
        CrdtRiskStatus = SelectedItem.CrdtRiskStatus,
        IndexKind = SelectedItem.IndexKind,
        ComponentFlag = SelectedItem.ComponentFlag
    }, (wr) =>
     {
         if (wr.Result.IsError)
         {
             // Both messages name the parameter number of the selected row so the user can tell
             // which record was affected.
             HsMessageBox.Show(this.CurrentWindow, "风险监控编号:" + SelectedItem.CrdtRiskParamNo + ",风险监控状态更改失败。" + wr.Result.ErrorMessage, true);
         }
         else
             HsMessageBox.Show(this.CurrentWindow, "风险监控编号:" + SelectedItem.CrdtRiskParamNo + ",风险监控状态更改成功。", true);
     });
        }
    }
}
