/*
 * Builds raw reply bytes with StructToBytes from a message header, a BizRspHeader and the record
 * structs, then feeds them straight to F10268_Response.Parser without a server. It checks that a
 * declared count larger than the records present makes the parser throw, and that the static
 * ResponseCount and RspPosStr still hold the last successful reply's values.
 */
using System;
using System.Linq;
using HSUF.TCP.Core.Business.Model;
using OBLELIN.CrdtRisk.Sdk.Model;
using OBLELIN.CrdtRisk.Sdk.Response;
using Xunit;
using static HSUF.TCP.Core.Utility.StructUtil;

namespace OBLELIN.CrdtRisk.Tests
{
    /// <summary>
    /// A malformed reply.
    /// </summary>
    public class ResponseTests
    {
        /// <summary>
        /// count and position are written without regard to how many records follow, so the
        /// declared count can exceed the body.
        /// </summary>
        private static byte[] Reply(int count, long position, params QryCrdtRiskData[] records)
        {
            return StructToBytes(new TcpMsgHeader { uFuncNo = 11268, uMsgType = 2 })
                .Concat(StructToBytes(new BizRspHeader { uResponseStructCount = count, szPositionSequenceNumber = position }))
                .Concat(records.SelectMany(r => StructToBytes(r))).ToArray();
        }

        [Fact]
        public void A_count_the_body_cannot_hold_throws_and_keeps_the_last_good_reply()
        {
            var good = new F10268_Response();
            good.Parser(Reply(1, 7, new QryCrdtRiskData { CrdtRiskNo = 3 }));
            Assert.Equal(3, good.InfoList.Single().CrdtRiskNo);

            var bad = new F10268_Response();
            // The declared count is 2 but only one record follows, so reading the second one runs
            // past the end of the array.
            Assert.Throws<ArgumentOutOfRangeException>(() => bad.Parser(Reply(2, 9, new QryCrdtRiskData { CrdtRiskNo = 4 })));
            Assert.Equal(1, F10268_Response.ResponseCount);
            Assert.Equal(7, F10268_Response.RspPosStr);
            Assert.Empty(bad.InfoList);
        }
    }
}
