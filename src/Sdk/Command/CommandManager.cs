/*
 * Wraps each credit-risk server function as a command object that pairs a request struct type with
 * its response type. Every property getter builds a new TcpWorkCommand around a lambda, and
 * nothing is cached between reads. When a command runs, its lambda writes the request header's
 * message length from StructUtil.EncryptionLength, then sends the request through the shared
 * TcpApiHandler with the arguments 10000 and 10. It returns the one typed field of the result that
 * matches the command's response type. Setting the length comes before sending in every command.
 */
using HSUF.TCP.Core.Sdk;
using HSUF.TCP.Core.Utility;
using HSUF.Wpf.Core.Sdk;
using OBLELIN.CrdtRisk.Sdk.Request;
using OBLELIN.CrdtRisk.Sdk.Response;
using HSUF.Wpf.Core;
using HSUF.TCP.Core.Working;

namespace OBLELIN.CrdtRisk.Sdk.Command
{
    /// <summary>
    /// 命令管理器
    /// </summary>
    public class CommandManager
    {
        #region 私有变量

        /// <summary>
        /// API处理句柄
        /// </summary>
        private readonly ApiHandler _apiHandle;
        /// <summary>
        /// Tcp数据交互处理句柄
        /// </summary>
        private readonly TcpApiHandler _tcpHandle;

        #endregion
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="apiHandle">API处理句柄</param>
        /// <param name="tcpApiHandler">TCP数据处理器</param>
        public CommandManager(ApiHandler apiHandle, TcpApiHandler tcpApiHandler)
        {
            _apiHandle = apiHandle;
            // The commands' lambdas capture this instance, so they read this handler only when a
            // command runs, not when the property is read.
            _tcpHandle = tcpApiHandler;
        }

        /// <summary>
        /// 信用风险控制信息查询[F10268]命令
        /// </summary>
        public ITcpWorkCommand<F10268_Request, F10268_Response> QryRiskInfoCommand
        {
            // Each read of this property builds a new command object, so two reads give two
            // independent commands over the same handler.
            get
            {
                return new TcpWorkCommand<F10268_Request, F10268_Response>((o) =>
                {

                    // The length is computed from the request as the caller filled it and must be
                    // written before Execute; without this step the header keeps whatever length
                    // the caller left, which is zero for a default struct.
                    o.header.uMsgLen = StructUtil.EncryptionLength<F10268_Request>(o);
                    // Execute returns a result that exposes a separate field per function code,
                    // and only the F10268 field is taken here, so a new command must pick the
                    // field for its own response type.
                    return _tcpHandle.Execute<F10268_Response>(o, 10000, 10).F10268Response;
                });

            }

        }

        /// <summary>
        /// 融资标的折算率查询[F10315]命令
        /// </summary>
        public ITcpWorkCommand<F10315_Request, F10315_Response> QryTotalRiskStkCommand
        {
            get
            {
                return new TcpWorkCommand<F10315_Request, F10315_Response>((o) =>
                {

                    // Same pattern as the F10268 command: stamp the length, then send and take the
                    // F10315 field.
                    o.header.uMsgLen = StructUtil.EncryptionLength<F10315_Request>(o);
                    return _tcpHandle.Execute<F10315_Response>(o, 10000, 10).F10315Response;
                });

            }

        }

        /// <summary>
        /// 证券类型融资折算率查询[F10314]命令
        /// </summary>
        public ITcpWorkCommand<F10314_Request, F10314_Response> QryTotalRiskMulCommand
        {
            get
            {
                return new TcpWorkCommand<F10314_Request, F10314_Response>((o) =>
                {

                    // The F10314 request's own comments give zero for both the category number and
                    // the query total, so the caller sets them before the length is computed here.
                    o.header.uMsgLen = StructUtil.EncryptionLength<F10314_Request>(o);
                    return _tcpHandle.Execute<F10314_Response>(o, 10000, 10).F10314Response;
                });

            }

        }

        /// <summary>
        /// 修改信用风险控制状态[F10317]命令
        /// </summary>
        public ITcpWorkCommand<F10317_Request, F10317_Response> ModCrdtRiskStatusCommand
        {
            get
            {
                return new TcpWorkCommand<F10317_Request, F10317_Response>((o) =>
                {

                    // This command changes server state rather than querying it, yet it runs
                    // through the same Execute path with the same arguments.
                    o.header.uMsgLen = StructUtil.EncryptionLength<F10317_Request>(o);
                    return _tcpHandle.Execute<F10317_Response>(o, 10000, 10).F10317Response;
                });

            }

        }

        /// <summary>
        /// 查询个股单投资者风险详情查询[F11295]命令
        /// </summary>
        public ITcpWorkCommand<F11295_Request, F11295_Response> QrySpecStkRiskInfoCommand
        {
            get
            {
                return new TcpWorkCommand<F11295_Request, F11295_Response>((o) =>
                {

                    // The F11295 request has the most string fields, and the length has to cover
                    // all of them as filled by the caller.
                    o.header.uMsgLen = StructUtil.EncryptionLength<F11295_Request>(o);
                    return _tcpHandle.Execute<F11295_Response>(o, 10000, 10).F11295Response;
                });

            }

        }

        /// <summary>
        /// 个股单投资者风险处理[F10321]命令
        /// </summary>
        public ITcpWorkCommand<F10321_Request, F10321_Response> ModCrdtSpecRiskStatusCommand
        {
            get
            {
                return new TcpWorkCommand<F10321_Request, F10321_Response>((o) =>
                {

                    // Same order as the other commands: the length is written before the F10321
                    // request is sent.
                    o.header.uMsgLen = StructUtil.EncryptionLength<F10321_Request>(o);
                    return _tcpHandle.Execute<F10321_Response>(o, 10000, 10).F10321Response;
                });

            }

        }

        /// <summary>
        /// 特定证券风险参数查询[F10272]命令
        /// </summary>
        public ITcpWorkCommand<F10272_Request, F10272_Response> QryCredSpecStkCommand
        {
            get
            {
                return new TcpWorkCommand<F10272_Request, F10272_Response>((o) =>
                {

                    // F10272 takes only the query total beyond its two headers.
                    o.header.uMsgLen = StructUtil.EncryptionLength<F10272_Request>(o);
                    return _tcpHandle.Execute<F10272_Response>(o, 10000, 10).F10272Response;
                });

            }

        }

        /// <summary>
        /// 修改特定证券风险参数[F10319]命令
        /// </summary>
        public ITcpWorkCommand<F10319_Request, F10319_Response> ModCredSpecStkCommand
        {
            get
            {
                return new TcpWorkCommand<F10319_Request, F10319_Response>((o) =>
                {

                    // F10319 has no business extension header, so the computed length covers only
                    // its header and the security fields.
                    o.header.uMsgLen = StructUtil.EncryptionLength<F10319_Request>(o);
                    return _tcpHandle.Execute<F10319_Response>(o, 10000, 10).F10319Response;
                });

            }

        }

        /// <summary>
        /// 总标的建仓情况查询[F1500]命令
        /// </summary>
        public ITcpWorkCommand<F1500_Request, F1500_Response> QryCrdtTotalDataCommand
        {
            get
            {
                return new TcpWorkCommand<F1500_Request, F1500_Response>((o) =>
                {

                    // F1500_Request carries nothing but the message header, so this length is the
                    // only value the command fills in before sending.
                    o.header.uMsgLen = StructUtil.EncryptionLength<F1500_Request>(o);
                    return _tcpHandle.Execute<F1500_Response>(o, 10000, 10).F1500Response;
                });

            }

        }

    }
}
