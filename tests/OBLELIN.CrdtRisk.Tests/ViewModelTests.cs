/*
 * Drives the screens' view models directly: each test sets CoreStatus, runs a command and reads
 * the view model's collections, counts and captions. The server and primary login come from Core.
 * Message-box text is captured from console output through Core.Shown. Some tests change global
 * state (TcpToken.Head, HsufContext.TcpApiHandler) and put it back in finally, so that later tests
 * still use the working primary session.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using HSUF.Framework;
using HSUF.Framework.Models;
using HSUF.TCP.Core.Business.Model;
using HSUF.Wpf.Core.Sdk;
using OBLELIN.CrdtRisk.ViewModels;
using OBLELIN.Domain.Services;
using Xunit;

namespace OBLELIN.CrdtRisk.Tests
{
    /// <summary>
    /// The screens' jobs through their view models, each started from the state its PluginLoadedAction
    /// leaves (the view types don't load here).
    /// </summary>
    public class ViewModelTests
    {
        /// <summary>
        /// Tests assign these values as CoreStatus. Backup sends a view model down the backup-core
        /// path, which logs in separately and refuses changes.
        /// </summary>
        private static readonly NameValue Primary = new NameValue { Value = "2", Name = "主机" };
        private static readonly NameValue Backup = new NameValue { Value = "34", Name = "备机" };

        /// <summary>
        /// Must run before any view model touches _Context.CmdManger.
        /// </summary>
        public ViewModelTests()
        {
            Core.Start();
        }

        [Fact]
        public void Risk_items_with_captions_from_31905()
        {
            var vm = new CrdtRiskInfoQryVM { CoreStatus = Primary };
            // Execute finishes the query before it returns, so the results can be read on the next
            // line.
            vm.BtnQryCommand.Execute(null);

            Assert.Equal(5, vm.TotalCount);
            var first = vm.F10268_InfoShow.Single(r => r.CrdtRiskNo == 1);
            // Item 1 expects a caption, the converted value "250" and Changed set; item 3 expects
            // a different caption, "0.0001" and Changed not set.
            Assert.Equal(("万元", "250", true), (first.RiskCaption, first.ConvertValue, first.Changed));
            var ratio = vm.F10268_InfoShow.Single(r => r.CrdtRiskNo == 3);
            Assert.Equal(("比例", "0.0001", false), (ratio.RiskCaption, ratio.ConvertValue, ratio.Changed));
        }

        [Fact]
        public void Factor_rows()
        {
            var vm = new CrdtSpecStkRiskParamsQryVM { CoreStatus = Primary };
            vm.BtnQryCommand.Execute(null);

            var row = vm.F10272_InfoShow.Single(r => r.StockCode == "600000");
            Assert.Equal(('0', 1.3, 0.7), (row.ETFType, row.MaintFactMax, row.GuarFactMax));
            Assert.Equal(4, vm.F10272_InfoShow.Count);

            // With nothing selected, the change command must leave the list untouched, still 4
            // rows.
            vm.SelectedItem = null;
            vm.ChangeMaintFactCommand.Execute(null);
            Assert.Equal(4, vm.F10272_InfoShow.Count);
        }

        [Fact]
        public void Filters_empty_code_and_captions_from_31913()
        {
            var vm = new CrdtSpecStkRiskInfoQryVM { CoreStatus = Primary, CrdtRiskParamNo = 0, TxtStockCode = "" };
            // The exchange is picked by its display name from the view model's own list.
            vm.ExchangeSelected = vm.ExchangeInfoList.Single(n => n.Name == "上海");
            vm.BtnQryCommand.Execute(null);

            Assert.Equal(3, vm.TotalCount);
            Assert.Equal(new[] { "600000", "688001", "!" }, vm.F11295_InfoShow.Select(r => r.StockCode));
            var first = vm.F11295_InfoShow[0];
            Assert.Equal(("万元", "300"), (first.RiskCaption, first.ConvertValue));

            // Narrowing to one code returns a single row, whose caption differs from the first
            // row's.
            vm.TxtStockCode = "688001";
            vm.BtnQryCommand.Execute(null);
            Assert.Equal("比例", vm.F11295_InfoShow.Single().RiskCaption);
        }

        [Fact]
        public void Risk_value_is_scale_over_10000_and_an_error_reply_is_shown()
        {
            var vm = new CrdtTotalDataVM { CoreStatus = Primary };
            vm.BtnQryCommand.Execute(null);
            Assert.Equal(0.4038m, vm.QryCrdtTotalData.Single(r => r.ContractNo == "HT2026001").RiskValue);

            // Zeroing the token makes the next query come back as an error reply. finally restores
            // the session so the following tests keep a valid token.
            var session = TcpToken.Head;
            TcpToken.Head.uToken = 0;
            try
            {
                // The error surfaces only as message text, and the result collection ends up
                // empty.
                Assert.Contains("令牌无效", Core.Shown(() => vm.BtnQryCommand.Execute(null)));
                Assert.Empty(vm.QryCrdtTotalData);
            }
            finally
            {
                TcpToken.Head = session;
            }
        }

        [Fact]
        public void Switching_to_the_backup_core_logs_in_and_queries_it()
        {
            var vm = new CrdtRiskInfoQryVM { CoreStatus = Primary };
            // Switching to Backup and running CoreChangedCommand logs in to the backup and queries
            // it. The backup token must be nonzero and different from the primary token, and the
            // same 5 items come back.
            vm.CoreStatus = Backup;
            vm.CoreChangedCommand.Execute(null);

            Assert.NotEqual(0u, SvaleInfoServer.SlaveToken);
            Assert.NotEqual(TcpToken.Head.uToken, SvaleInfoServer.SlaveToken);
            Assert.Equal(5, vm.F10268_InfoShow.Count);
        }

        [Fact]
        public void A_failed_backup_login_is_shown_and_the_query_still_runs()
        {
            SvaleInfoServer.GetSLAVEToken();
            var handler = HsufContext.TcpApiHandler;
            // The listener claims a free loopback port and is stopped at once, so the swapped
            // handler points at a port with nothing listening and the backup login fails.
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            HsufContext.TcpApiHandler = new TcpApiHandler("127.0.0.1", ((IPEndPoint)closed.LocalEndpoint).Port);
            closed.Stop();
            var vm = new CrdtSpecStkRiskInfoQryVM { CoreStatus = Backup, TxtStockCode = "" };
            try
            {
                Assert.Contains("备机登录失败", Core.Shown(() => vm.CoreChangedCommand.Execute(null)));
            }
            finally
            {
                HsufContext.TcpApiHandler = handler;
            }
            // A TotalCount of 5 shows the query inside CoreChangedCommand still ran and reached
            // the server, even though the login failed.
            Assert.Equal(5, vm.TotalCount);
        }

        [Fact]
        public void Changes_are_refused_on_the_backup_core()
        {
            SvaleInfoServer.GetSLAVEToken();
            var risk = new CrdtRiskInfoQryVM { CoreStatus = Backup };
            risk.BtnQryCommand.Execute(null);
            risk.SelectedItem = risk.F10268_InfoShow.Single(r => r.CrdtRiskNo == 4);
            // Only the local row is edited. On the backup the change command shows the refusal
            // instead of sending it, and the re-query replaces the row with the server's unchanged
            // 'N'.
            risk.SelectedItem.CrdtRiskStatus = '9';
            Assert.Contains("备机不允许更新数据！", Core.Shown(() => risk.ChangeRiskStatusCommand.Execute(null)));
            risk.BtnQryCommand.Execute(null);
            Assert.Equal('N', risk.F10268_InfoShow.Single(r => r.CrdtRiskNo == 4).CrdtRiskStatus);

            var factors = new CrdtSpecStkRiskParamsQryVM { CoreStatus = Backup };
            factors.BtnQryCommand.Execute(null);
            factors.SelectedItem = factors.F10272_InfoShow.Single(r => r.StockCode == "000001");
            // Same check for factors: after the refused change, the re-query still gives 1.4 for
            // 000001.
            factors.SelectedItem.MaintFactMax = 9;
            Assert.Contains("备机不允许更新数据！", Core.Shown(() => factors.ChangeMaintFactCommand.Execute(null)));
            factors.BtnQryCommand.Execute(null);
            Assert.Equal(1.4, factors.F10272_InfoShow.Single(r => r.StockCode == "000001").MaintFactMax);
        }
    }
}
