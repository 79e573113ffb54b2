/*
 * Backs a paged grid of credit-risk monitoring items that are read from a main or backup core, and
 * sends a status change for the selected item. Each query first asks F10268 for the row count
 * (action 1) and fetches the detail page (action 0) only if the count succeeds. Both requests read
 * CoreStatus for the message type and token, so the core list must be filled and selected before
 * the first query. Switching to the backup core first fetches a backup token through
 * SvaleInfoServer. Status changes are refused on the backup core, and each change is followed by a
 * full requery from page 1.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using HSUCF.WPF.Controls;
using HSUCF.WPF.Core;
using HSUF.Framework;
using HSUF.Framework.Core.Plugin;
using HSUF.Framework.Models;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Working;
using OBLELIN.CrdtRisk.Sdk.Model;
using OBLELIN.CrdtRisk.Sdk.Request;
using OBLELIN.CrdtRisk.Views;
using OBLELIN.Domain.Services;

namespace OBLELIN.CrdtRisk.ViewModels
{
    /// <summary>
    /// CrdtRiskInfoQryVM 信用风险查询
    /// </summary>
    public class CrdtRiskInfoQryVM : UfcViewModel
    {
        /// <summary>
        /// Page size. It is sent as uRequestNumber in every query and turns a page index into a
        /// start position: page 3 starts at (3-1)*50 = 100.
        /// </summary>
        private ushort _uRequestNumber = 50;
        /// <summary>
        /// Holds the loaded view so paging can check IsActivated. It stays null until
        /// PluginLoadedCommand runs.
        /// </summary>
        private CrdtRiskInfoQryView _view;

        /// <summary>
        /// 建立ViewModel和视图之间的关系，并初始化ViewModel
        /// 主要将图传入的数据填充到ViewModel中
        /// </summary>
        public CrdtRiskInfoQryVM()
        {
            // Only the grid collection is created here. CoreStatus stays unset until
            // Init_Core_Combox runs, so no query can be built before the view loads.
            F10268_InfoShow = new ObservableCollection<F10268_Info>();
        }

        /// <summary>
        /// 核心状态选值集合
        /// </summary>
        public ObservableCollection<NameValue> CoreStatus_InfoShow
        {
            set { SetValue(() => CoreStatus_InfoShow, value); }
            get { return GetValue(() => CoreStatus_InfoShow); }
        }

        /// <summary>
        /// 核心状态选值
        /// </summary>
        public NameValue CoreStatus
        {
            set { SetValue(() => CoreStatus, value); }
            get { return GetValue(() => CoreStatus); }
        }

        /// <summary>
        /// 页码索引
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
        /// 风险控制类型
        /// </summary>
        public int CrdtRiskNo
        {
            get { return GetValue(() => CrdtRiskNo); }
            set { SetValue(() => CrdtRiskNo, value); }
        }

        /// <summary>
        /// 监控类型集合
        /// </summary>
        public ObservableCollection<F10268_Info> F10268_InfoShow
        {
            set { SetValue(() => F10268_InfoShow, value); }
            get { return GetValue(() => F10268_InfoShow); }
        }

        /// <summary>
        /// 当前监控类型
        /// </summary>
        public F10268_Info SelectedItem
        {
            set { SetValue(() => SelectedItem, value); }
            get { return GetValue(() => SelectedItem); }
        }

        /// <summary>
        /// 插件加载完成后的命令绑定
        /// </summary>
        public ICommand PluginLoadedCommand
        {
            get { return new RelayCommand<CrdtRiskInfoQryView>(o => PluginLoadedAction(o)); }
        }

        /// <summary>
        /// 翻页事件
        /// </summary>
        public ICommand PageIndexChangeCommand
        {
            get { return new RelayCommand(PageIndexChangedAction); }
        }

        /// <summary>
        /// 查询按钮单击事件
        /// </summary>
        public ICommand BtnQryCommand
        {
            get { return new RelayCommand(BtnQryAction); }
        }

        /// <summary>
        /// 核心切换命令
        /// </summary>
        public ICommand CoreChangedCommand
        {
            get { return new RelayCommand(CoreChangedAction); }
        }

        /// <summary>
        /// 风控状态修改命令
        /// </summary>
        public ICommand ChangeRiskStatusCommand
        {
            get { return new RelayCommand(ChangeRiskStatus); }
        }

        /// <summary>
        /// 功能插件或视图加载完成后,加载前端设置或默认显示内容,
        /// 初始化查询本参功能业务，弹框请勿设置子窗体
        /// </summary>
        /// <param name="o">当前视图</param>
        private void PluginLoadedAction(CrdtRiskInfoQryView o)
        {
            _view = o;
            // Resets the CrdtRiskNo filter to 0, because it is sent with every F10268 request.
            CrdtRiskNo = 0;
            // Fills and selects the core list before querying, because F10268 reads
            // CoreStatus.Value to build the header.
            Init_Core_Combox();
            BtnQryAction();
        }

        /// <summary>
        /// 查询按钮执行
        /// </summary>
        private void BtnQryAction()
        {
            // Restarts at page 1 with a zero count and an empty grid. If the count query fails,
            // the grid stays empty rather than showing stale rows.
            CurrIndex = 1;
            TotalCount = 0;
            F10268_InfoShow.Clear();
            try
            {
                // The count runs first; the detail page from position 0 runs only when the count
                // reply is not an error.
                if (F10268(1))
                {
                    F10268(0);
                }
            }
            catch (Exception e)
            {
                UcfContext.LogError(e.Message + Environment.NewLine + e.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }
        }

        /// <summary>
        /// 查询功能
        /// </summary>
        /// <param name="ActionIn">0：详情；1：总记录条数</param>
        /// <param name="PositionSequenceNumber">起始记录数</param>
        /// <returns></returns>
        private bool F10268(int ActionIn, long PositionSequenceNumber = 0)
        {
            // The reply callback sets this flag, and it is returned after ExecuteSync. It stays
            // true unless the reply reports an error.
            var success = true;
            // The selected core's Value string becomes the message type byte: 2 for the main core
            // and 34 for the backup core.
            TcpMsgHeader header = new TcpMsgHeader
            {
                uFuncNo = 11268,
                uMsgType = Convert.ToByte(CoreStatus.Value)
            };
            var bizReq = new BizReqHeader { szPositionSequenceNumber = PositionSequenceNumber, uRequestNumber = _uRequestNumber };
            // Convert.ToInt32("22", 16) parses hex and gives 34, so this test matches the backup
            // entry. The backup uses the token fetched in CoreChangedAction, and the main core
            // uses the session token.
            if (CoreStatus.Value == Convert.ToInt32("22", 16).ToString())
                header.uToken = SvaleInfoServer.SlaveToken;
            else
                header.uToken = TcpToken.Head.uToken;
            _Context.CmdManger.QryRiskInfoCommand.ExecuteSync(new F10268_Request
            {
                header = header,
                BizReq = bizReq,
                CrdtRiskNo = CrdtRiskNo,
                TotalAction =
                    ActionIn
            }, wr =>
            {
                // If the error flag is set with ErrorNo 0, a generic message is shown; otherwise
                // the server's message is shown. In both cases the method returns false, so
                // callers skip the detail query.
                if (wr.Result.IsError)
                {
                    success = false;
                    if (wr.Result.ErrorNo == 0)
                        HsMessageBox.Show("应答异常！", true);
                    else
                        HsMessageBox.Show(wr.Result.ErrorMessage, true);
                }
                else
                {
                    success = true;
                    if (ActionIn == 0) //详情
                    {
                        // Copies each reply row into a display item. Changed is true only when the
                        // status character is '1'.
                        foreach (var itemInfo in wr.Result.InfoList)
                        {
                            var info = new F10268_Info
                            {
                                CrdtRiskNo = itemInfo.CrdtRiskNo,
                                CrdtRiskType = itemInfo.CrdtRiskType,
                                CrdtRiskValue =
                                    Convert.ToDecimal(itemInfo.CrdtRiskValue),
                                CrdtRiskStatus = itemInfo.CrdtRiskStatus,
                                ConvertValue = itemInfo.ConvertValue.ToString(),
                                Changed = itemInfo.CrdtRiskStatus == '1'
                            };
                            // Splits the prompt of dictionary entry "31905", keyed by the risk
                            // number, on '/'. The second part is the unit caption. If that caption
                            // is 万元, a value of 25000 shows as 2.5. A prompt without a slash keeps
                            // the raw ConvertValue and sets no caption.
                            var promptParts = HsufContext.UfcDic.GetSysDictionaryByDictEntry("31905", itemInfo.CrdtRiskNo.ToString()).DictPrompt.Trim().Split('/');
                            if (promptParts.Count()>1)
                            {
                                if (promptParts[1] == "万元")
                                {
                                    info.ConvertValue = Convert.ToDecimal(itemInfo.CrdtRiskValue / 10000d).ToString();
                                }
                                info.RiskCaption = promptParts[1];
                            }
                            F10268_InfoShow.Add(info);
                        }
                    }
                    else
                    {
                        // In a count reply the last row's RowCount wins. An empty list leaves
                        // TotalCount at 0.
                        foreach (var itemInfo in wr.Result.InfoList)
                        {
                            TotalCount = itemInfo.RowCount;
                        }
                    }
                }
            });

            return success;
        }
        /// <summary>
        /// 翻页执行
        /// </summary>
        public void PageIndexChangedAction()
        {
            // Page changes are ignored while the view is not activated. Paging fetches only the
            // detail page and keeps the TotalCount from the last full query.
            if (!_view.IsActivated)
                return;
            F10268_InfoShow.Clear();
            try
            {
                // Start position for the requested page: page 1 gives 0, and page 4 gives (4-1)*50
                // = 150.
                F10268(0, (CurrIndex - 1) * _uRequestNumber);
            }
            catch (Exception e)
            {
                UcfContext.LogError(e.Message + Environment.NewLine + e.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }
        }
        /// <summary>
        /// 核心状态选值初始化
        /// </summary>
        private void Init_Core_Combox()
        {
            CoreStatus_InfoShow = new ObservableCollection<NameValue>
            {
                new NameValue
                {
                        Value = "2",
                        Name = "主机"
                },
                new NameValue
                {
                        Value = Convert.ToInt32("22", 16).ToString(),
                        Name = "备机"
                }
            };
            CoreStatus = CoreStatus_InfoShow.FirstOrDefault();
        }
        private void ChangeRiskStatus()
        {
            // Updates are refused on the backup core before any request is built. If no row is
            // selected, nothing is sent.
            if (CoreStatus.Value == Convert.ToInt32("22", 16).ToString())
            {
                HsMessageBox.Show("备机不允许更新数据！", true);
                return;
            }
            if (SelectedItem == null)
                return;
            try
            {
                // Sends the change first, then requeries from page 1 so the grid shows the
                // server's state after the change.
                ModRiskStatus();
                CurrIndex = 1;
                TotalCount = 0;
                F10268_InfoShow.Clear();
                if (F10268(1))
                {
                    F10268(0);
                }
            }
            catch (Exception e)
            {
                UcfContext.LogError(e.Message + Environment.NewLine + e.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }
        }

        private void ModRiskStatus()
        {
            // Function 10317 carries the selected item's number and its current status. The reply
            // shows success or failure in a box owned by CurrentWindow.
            var header = new TcpMsgHeader { uFuncNo = 10317, uMsgType = Convert.ToByte(CoreStatus.Value) };
            if (CoreStatus.Value == Convert.ToInt32("22", 16).ToString())
                header.uToken = SvaleInfoServer.SlaveToken;
            else
                header.uToken = TcpToken.Head.uToken;
            _Context.CmdManger.ModCrdtRiskStatusCommand.ExecuteSync(new F10317_Request
            {
                header = header,
                CrdtRiskNo = SelectedItem.CrdtRiskNo,
                CrdtRiskStatus = SelectedItem.CrdtRiskStatus
            }, rst =>
            {
                if (rst.Result.IsError)
                    HsMessageBox.Show(CurrentWindow, "风险监控编号:" + SelectedItem.CrdtRiskNo + ",风险监控状态更改失败。" + rst.Result.ErrorMessage, true);
                else
                    HsMessageBox.Show(CurrentWindow, "风险监控编号:" + SelectedItem.CrdtRiskNo + ",风险监控状态更改成功。", true);
            });
        }
        /// <summary>
        /// 切换核心时执行查询
        /// </summary>
        private void CoreChangedAction()
        {
            // On the backup core a backup token is fetched first. If that fails, the error is
            // logged and shown, but the requery below still runs.
            if (CoreStatus.Value == Convert.ToInt32("22", 16).ToString())
            {
                try
                {
                    SvaleInfoServer.GetSLAVEToken();
                }
                catch (Exception e)
                {
                    UcfContext.LogError(e.Message + Environment.NewLine + e.StackTrace + Environment.NewLine);
                    HsMessageBox.Show("备机登录失败，无法查询备机记录！", true);
                }
            }
            BtnQryAction();
        }
    }
}
