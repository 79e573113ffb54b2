/*
 * Backs an unpaged grid of per-customer data fetched with request 1500 from whichever core
 * CoreStatus selects. Loading fills and selects the core list, then queries. Pressing query or
 * switching core clears both collections and queries again. Each reply row is copied into
 * QryCrdtTotalData, and Scale is divided by 10000 to give RiskValue.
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
using OBLELIN.CrdtRisk.Sdk.Model;
using OBLELIN.CrdtRisk.Sdk.Request;
using OBLELIN.CrdtRisk.Sdk.Response;
using OBLELIN.CrdtRisk.Views;

#endregion

namespace OBLELIN.CrdtRisk.ViewModels
{
    /// <summary>
    /// CrdtTotalDataVM 总标的建仓情况查询
    /// </summary>
    public class CrdtTotalDataVM : UfcViewModel
    {
        /// <summary>
        /// Set when PluginLoadedCommand runs.
        /// </summary>
        private CrdtTotalDataView _view;

        /// <summary>
        /// 建立ViewModel和视图之间的关系，并初始化ViewModel
        /// 主要将图传入的数据填充到ViewModel中
        /// </summary>
        public CrdtTotalDataVM()
        {
            // Both collections are created here so BtnQryAction can clear them before the first
            // query.
            QryCrdtTotalData = new ObservableCollection<QryCrdtTotalData>();
            QryRiskData = new ObservableCollection<QryCrdtTotalData>();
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
        /// 找到的风险信息集合
        /// </summary>
        public ObservableCollection<QryCrdtTotalData> QryCrdtTotalData { set; get; }

        public ObservableCollection<QryCrdtTotalData> QryRiskData { set; get; }

        /// <summary>
        /// 插件加载完成后的命令绑定
        /// </summary>
        public ICommand PluginLoadedCommand
        {
            get { return new RelayCommand<CrdtTotalDataView>(o => PluginLoadedAction(o)); }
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
        /// 功能插件或视图加载完成后,加载前端设置或默认显示内容,
        /// 初始化查询本参功能业务，弹框请勿设置子窗体
        /// </summary>
        /// <param name="o">当前视图</param>
        private void PluginLoadedAction(CrdtTotalDataView o)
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
            // Clears the grid before the request, so an error reply leaves it empty.
            QryCrdtTotalData.Clear();
            QryRiskData.Clear();
            try
            {
                // A single request with no count step and no paging.
                F1500();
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
        /// <returns></returns>
        private bool F1500()
        {
            // The reply callback sets this flag, and it is returned after ExecuteSync. It becomes
            // false only on an error reply.
            var success = true;
            // The message type is 2 for the main core, or 34 (hex "22") for the backup core.
            TcpMsgHeader header = new TcpMsgHeader
            {
                uFuncNo = 1500,
                uMsgType = Convert.ToByte(CoreStatus.Value)
            };
            // The session token on either core: this query never uses the backup token.
            header.uToken = TcpToken.Head.uToken;
            _Context.CmdManger.QryCrdtTotalDataCommand.ExecuteSync(new F1500_Request
            {
                header = header
            }, wr =>
            {
                // If ErrorNo is 0 a generic message is shown; otherwise the server's error text is
                // shown.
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

                    foreach (var itemInfo in wr.Result.InfoList)
                    {
                        // Scale is divided by 10000 as a decimal; for example 1500 becomes 0.15.
                        QryCrdtTotalData.Add(new QryCrdtTotalData
                        {
                            CustomName = itemInfo.CustomName,
                            AssetAllocation = itemInfo.AssetAllocation,
                            CreditType = itemInfo.CreditType,
                            LiabilitiesNum = itemInfo.LiabilitiesNum,
                            ContractNo = itemInfo.ContractNo,
                            RiskValue = Convert.ToDecimal(itemInfo.Scale) / 10000m
                        });
                    }
                }
            });

            return success;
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
            // Selects the main core, which is the first entry, before any query reads
            // CoreStatus.Value.
            CoreStatus = CoreStatus_InfoShow.FirstOrDefault();
        }

        /// <summary>
        /// 切换核心时执行查询
        /// </summary>
        private void CoreChangedAction()
        {
            // Unlike the other views, this requeries without fetching a backup token, because
            // F1500 always sends the session token.
            BtnQryAction();
        }
    }
}
