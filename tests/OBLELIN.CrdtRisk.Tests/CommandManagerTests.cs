/*
 * Runs each CommandManager command from _Context.CmdManger synchronously through Core.Run against
 * the loopback core server that Core.Start launches, and checks the decoded replies against its
 * seeded data. Two helpers build the paged query requests. Each change test queries again
 * afterwards to confirm the change reached the server. Tests run one at a time but share one
 * server, so a change made in one test is still there in later tests.
 */
using System.Linq;
using HSUF.TCP.Core.Business.Model;
using OBLELIN.CrdtRisk.Sdk.Request;
using OBLELIN.CrdtRisk.Sdk.Response;
using Xunit;

namespace OBLELIN.CrdtRisk.Tests
{
    /// <summary>
    /// Every CommandManager command answered by the core server stand-in over loopback.
    /// </summary>
    public class CommandManagerTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, but Core.Start only starts the server and
        /// logs in on its first call; later calls reuse them.
        /// </summary>
        public CommandManagerTests()
        {
            Core.Start();
        }

        /// <summary>
        /// totalAction 1 asks for a count: one record carrying RowCount. 0 asks for rows. position
        /// is the page offset and number is the page size, both sent in BizReqHeader.
        /// </summary>
        private static F10268_Response QryRiskInfo(int totalAction, long position = 0, ushort number = 50)
        {
            return Core.Run(_Context.CmdManger.QryRiskInfoCommand, new F10268_Request
            {
                header = Core.Header(11268),
                BizReq = new BizReqHeader { szPositionSequenceNumber = position, uRequestNumber = number },
                TotalAction = totalAction
            });
        }

        /// <summary>
        /// Same count-or-rows pattern for the factor list, always with a page size of 50.
        /// </summary>
        private static F10272_Response QryCredSpecStk(int totalAction)
        {
            return Core.Run(_Context.CmdManger.QryCredSpecStkCommand, new F10272_Request
            {
                header = Core.Header(11272),
                BizReq = new BizReqHeader { uRequestNumber = 50 },
                TotalAction = totalAction
            });
        }

        [Fact]
        public void F10268_counts_then_pages_from_the_offset()
        {
            Assert.Equal(5, QryRiskInfo(1).InfoList.Single().RowCount);
            // The offset counts rows. Offset 0 with size 2 gives items 1 and 2, and offset 2 with
            // size 2 gives items 3 and 4.
            Assert.Equal(new[] { 1, 2 }, QryRiskInfo(0, 0, 2).InfoList.Select(r => r.CrdtRiskNo));
            Assert.Equal(new[] { 3, 4 }, QryRiskInfo(0, 2, 2).InfoList.Select(r => r.CrdtRiskNo));
        }

        [Fact]
        public void F10317_changes_the_status_and_refuses_an_unknown_item()
        {
            // The new status is read back through a default 50-row page, which is large enough to
            // hold item 2.
            var changed = Core.Run(_Context.CmdManger.ModCrdtRiskStatusCommand, new F10317_Request { header = Core.Header(10317), CrdtRiskNo = 2, CrdtRiskStatus = '5' });
            Assert.False(changed.IsError);
            Assert.Equal('5', QryRiskInfo(0).InfoList.Single(r => r.CrdtRiskNo == 2).CrdtRiskStatus);

            // Item 99 is not among the seeded items, so the reply carries the error flag, and its
            // message names the number.
            var unknown = Core.Run(_Context.CmdManger.ModCrdtRiskStatusCommand, new F10317_Request { header = Core.Header(10317), CrdtRiskNo = 99, CrdtRiskStatus = '5' });
            Assert.True(unknown.IsError);
            Assert.Contains("99", unknown.ErrorMessage);
        }

        [Fact]
        public void F11295_filters_and_F10321_changes_the_row_with_an_empty_code()
        {
            // Exchange "2" together with code "000001" narrows the result to one row, parameter
            // 101.
            var request = new F11295_Request { header = Core.Header(11295), BizReq = new BizReqHeader { uRequestNumber = 50 }, ExchangeType = "2", StockCode = "000001" };
            Assert.Equal(101, Core.Run(_Context.CmdManger.QrySpecStkRiskInfoCommand, request).InfoList.Single().CrdtRiskParamNo);

            // The change names the row by exchange, code "!", parameter 103, type 'E' and account.
            // The re-query below then filters on exchange "!" and parameter 103 and expects
            // exactly one row.
            var changed = Core.Run(_Context.CmdManger.ModCrdtSpecRiskStatusCommand, new F10321_Request
            {
                header = Core.Header(10321), ExchangeType = "1", StockCode = "!", CrdtRiskParamNo = 103, CrdtRiskType = 'E', FundAccount = "100001", CrdtRiskStatus = '2'
            });
            Assert.False(changed.IsError);
            request = new F11295_Request { header = Core.Header(11295), BizReq = new BizReqHeader { uRequestNumber = 50 }, ExchangeType = "!", CrdtRiskParamNo = 103 };
            Assert.Equal('2', Core.Run(_Context.CmdManger.QrySpecStkRiskInfoCommand, request).InfoList.Single().CrdtRiskStatus);
        }

        [Fact]
        public void F10272_counts_and_pages_and_F10319_changes_the_factors()
        {
            // Count mode reports 4 rows, and a 50-row page returns all 4 of them.
            Assert.Equal(4, QryCredSpecStk(1).InfoList.Single().RowCount);
            Assert.Equal(4, QryCredSpecStk(0).InfoList.Count);

            // The factor change names the row by ETFType and StockCode. The re-query finds the
            // same row and expects exactly the values sent.
            var changed = Core.Run(_Context.CmdManger.ModCredSpecStkCommand, new F10319_Request
            {
                header = Core.Header(10319), ETFType = '1', StockCode = "510300", MaintFactMax = 1.1, GuarFactMax = 0.95
            });
            Assert.False(changed.IsError);
            var row = QryCredSpecStk(0).InfoList.Single(r => r.StockCode == "510300");
            Assert.Equal((1.1, 0.95), (row.MaintFactMax, row.GuarFactMax));
        }

        [Fact]
        public void F1500_F10314_and_F10315_answer_their_records()
        {
            // F1500 takes only a header, with no paging, and the three contracts come back in seed
            // order.
            var total = Core.Run(_Context.CmdManger.QryCrdtTotalDataCommand, new F1500_Request { header = Core.Header(1500) });
            Assert.Equal(new[] { "HT2026001", "HT2026002", "HT2026003" }, total.InfoList.Select(r => r.ContractNo));

            var mul = Core.Run(_Context.CmdManger.QryTotalRiskMulCommand, new F10314_Request { header = Core.Header(10314) });
            // For F10314, InfoList is one record rather than a list.
            Assert.Equal(0.6, mul.InfoList.TotalFinQuote);

            var stk = Core.Run(_Context.CmdManger.QryTotalRiskStkCommand, new F10315_Request
            {
                header = Core.Header(10315), BizReq = new BizReqHeader { uRequestNumber = 50 }, StockCode = "000001", ExchangeType = ""
            });
            Assert.Equal(110000, stk.InfoList.Single().TotalFinBuyAmount);
        }

        [Fact]
        public void A_token_the_core_never_issued_gives_an_error_reply()
        {
            // A valid header with its token zeroed. The reply still parses: it has the error flag,
            // a nonzero ErrorNo, the expected message text and an empty InfoList, not null.
            var header = Core.Header(11268);
            header.uToken = 0;
            var reply = Core.Run(_Context.CmdManger.QryRiskInfoCommand, new F10268_Request { header = header, BizReq = new BizReqHeader { uRequestNumber = 50 } });
            Assert.True(reply.IsError);
            Assert.NotEqual(0, reply.ErrorNo);
            Assert.Contains("令牌无效", reply.ErrorMessage);
            Assert.Empty(reply.InfoList);
        }
    }
}
