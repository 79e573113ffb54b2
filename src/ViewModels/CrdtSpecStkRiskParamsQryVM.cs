/*
 * Backs a paged grid of per-security risk parameters (ETF type, stock code and two maximum
 * factors), read with F10272 from the main or backup core, and writes the selected row back with
 * F10319. A query is a count request (action 1) followed, only on success, by a detail page
 * (action 0). Both requests take their message type and token from CoreStatus, so Init_Core_Combox
 * must run before the first query. Switching to the backup core fetches a backup token first.
 * Writes are refused on the backup core, and each write is followed by a full requery from page 1.
 */
#region

using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using HSUCF.WPF.Controls;
using HSUCF.WPF.Core;
using HSUF.Framework.Core.Plugin;
using HSUF.Framework.Models;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Working;
using OBLELIN.CrdtRisk.Sdk.Model;
using OBLELIN.CrdtRisk.Sdk.Request;
using OBLELIN.CrdtRisk.Sdk.Response;
using OBLELIN.CrdtRisk.Views;
using OBLELIN.Domain.Services;

#endregion

namespace OBLELIN.CrdtRisk.ViewModels
{
    /// <summary>
    /// CrdtSpecStkRiskParamsQryVM (特定证券风险参数设置维护)
    /// </summary>
    public class CrdtSpecStkRiskParamsQryVM : UfcViewModel
    {
        /// <summary>
        /// Page size sent with every query; page n starts at position (n-1)*50.
        /// </summary>
        private ushort _uRequestNumber = 50;
        /// <summary>
        /// Holds the view checked by paging; it is set only when PluginLoadedCommand runs.
        /// </summary>
        private CrdtSpecStkRiskParamsQryView _view;
        /// <summary>
        /// 建立ViewModel和视图之间的关系，并初始化ViewModel
        /// 主要将图传入的数据填充到ViewModel中
        /// </summary>
        public CrdtSpecStkRiskParamsQryVM()
        {
            // Creates the grid collection up front so that Clear and Add never see null.
            F10272_InfoShow = new ObservableCollection<F10272_Info>();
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
        public int TotalCount { get; set; }


        /// <summary>
        /// 监控类型集合
        /// </summary>
        public ObservableCollection<F10272_Info> F10272_InfoShow { set; get; }

        /// <summary>
        /// 当前监控类型
        /// </summary>
        public F10272_Info SelectedItem { set; get; }

        /// <summary>
        /// 插件加载完成后的命令绑定
        /// </summary>
        public ICommand PluginLoadedCommand
        {
            get { return new RelayCommand<CrdtSpecStkRiskParamsQryView>(o => PluginLoadedAction(o)); }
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
        /// 最大担保权重插改命令
        /// </summary>
        public ICommand ChangeMaintFactCommand
        {
            get { return new RelayCommand(ChangeMaintFact); }
        }
        /// <summary>
        /// 功能插件或视图加载完成后,加载前端设置或默认显示内容,
        /// 初始化查询本参功能业务，弹框请勿设置子窗体
        /// </summary>
        /// <param name="o">当前视图</param>
        private void PluginLoadedAction(CrdtSpecStkRiskParamsQryView o)
        {
            _view = o;
            Init_Core_Combox();
            BtnQryAction();
        }

        /// <summary>
        /// 查询按钮执行
        /// </summary>
        private void BtnQryAction()
        {
            // Unlike CurrIndex, TotalCount is a plain auto-property and is not stored through
            // SetValue.
            CurrIndex = 1;
            TotalCount = 0;
            F10272_InfoShow.Clear();
            try
            {
                // The detail page from position 0 is requested only if the count reply carried no
                // error.
                if (F10272(1))
                {
                    F10272(0);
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
        private bool F10272(int ActionIn, long PositionSequenceNumber = 0)
        {
            // The reply callback sets this flag, and it is read after ExecuteSync returns.
            var success = true;
            TcpMsgHeader header = new TcpMsgHeader
            {
                uFuncNo = 11272,
                uMsgType = Convert.ToByte(CoreStatus.Value)
            };
            var bizReq = new BizReqHeader { szPositionSequenceNumber = PositionSequenceNumber, uRequestNumber = _uRequestNumber };
            // Hex "22" parses to 34, the backup entry's Value. That entry uses SvaleInfoServer's
            // token; the main core uses the session token.
            if (CoreStatus.Value == Convert.ToInt32("22", 16).ToString())
                header.uToken = SvaleInfoServer.SlaveToken;
            else
                header.uToken = TcpToken.Head.uToken;
            _Context.CmdManger.QryCredSpecStkCommand.ExecuteSync(new F10272_Request
            {
                header = header,
                BizReq = bizReq,
                TotalAction = ActionIn
            }, wr =>
            {
                if (wr.Result.IsError)
                {
                    success = false;
                    if (wr.Result.ErrorNo == 0)
                        HsMessageBox.Show(@"应答异常！", true);
                    else
                        HsMessageBox.Show(wr.Result.ErrorMessage, true);
                }
                else
                {
                    success = true;
                    if (ActionIn == 0) //详情
                    {
                        // Each detail row is copied field by field into a new F10272_Info.
                        F10272_InfoShow.Clear();
                        foreach (var itemInfo in wr.Result.InfoList)
                        {
                            F10272_InfoShow.Add(new F10272_Info
                            {
                                ETFType = itemInfo.ETFType,
                                StockCode = itemInfo.StockCode,
                                MaintFactMax = itemInfo.MaintFactMax,
                                GuarFactMax = itemInfo.GuarFactMax
                            });
                        }
                    }
                    else
                    {
                        // The last row's RowCount becomes the total. With an empty reply the total
                        // stays at 0.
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
            // Ignores paging while the view is inactive. Only the detail query runs, and it keeps
            // the existing TotalCount.
            if (!_view.IsActivated)
                return;
            F10272_InfoShow.Clear();
            try
            {
                // Example: page 2 gives start position (2-1)*50 = 50.
                F10272(0, (CurrIndex - 1) * _uRequestNumber);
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
        private void ChangeMaintFact()
        {
            // Backup-core writes are refused. If no row is selected, the method returns without
            // sending anything.
            if (CoreStatus.Value == Convert.ToInt32("22", 16).ToString())
            {
                HsMessageBox.Show("备机不允许更新数据！", true);
                return;
            }
            if (SelectedItem == null)
                return;
            // ModMaintFact runs before the try block, so the error handler below covers only the
            // refresh queries.
            ModMaintFact();
            CurrIndex = 1;
            TotalCount = 0;
            F10272_InfoShow.Clear();
            try
            {
                if (F10272(1))
                {
                    F10272(0);
                }
            }
            catch (Exception e)
            {
                UcfContext.LogError(e.Message + Environment.NewLine + e.StackTrace + Environment.NewLine);
                HsMessageBox.Show("发送异常，请确认后台功能是否正常！", true);
            }
        }

        private void ModMaintFact()
        {
            // Function 10319 sends the selected row's current field values, so whatever the row
            // holds at that moment is written.
            var header = new TcpMsgHeader { uFuncNo = 10319, uMsgType = Convert.ToByte(CoreStatus.Value) };
            if (CoreStatus.Value == Convert.ToInt32("22", 16).ToString())
                header.uToken = SvaleInfoServer.SlaveToken;
            else
                header.uToken = TcpToken.Head.uToken;
            _Context.CmdManger.ModCredSpecStkCommand.ExecuteSync(new F10319_Request
            {
                header = header,
                ETFType=SelectedItem.ETFType,
                StockCode=SelectedItem.StockCode,
                MaintFactMax=SelectedItem.MaintFactMax,
                GuarFactMax=SelectedItem.GuarFactMax
            }, rst =>
            {
                if (rst.Result.IsError)
                    HsMessageBox.Show(CurrentWindow, "证券名称:" + SelectedItem.StockCode + ",风险控制指标更改失败。" + rst.Result.ErrorMessage, true);
                else
                    HsMessageBox.Show(CurrentWindow, "证券名称:" + SelectedItem.StockCode + ",风险控制指标更改成功。", true);
            });
        }
        /// <summary>
        /// 切换核心时执行查询
        /// </summary>
        private void CoreChangedAction()
        {
            // On the backup core a token is fetched first. A failure is logged and shown, but the
            // requery still runs.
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
