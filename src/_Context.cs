/*
 * Creates one CommandManager from HsufContext's API handlers on first access. That same instance
 * then serves every view model's request commands.
 */
using HSUF.Framework;
using OBLELIN.CrdtRisk.Sdk.Command;

namespace OBLELIN.CrdtRisk
{
    /// <summary>
    /// 模块内部上下文信息类
    /// </summary>
    public class _Context
    {
        private static CommandManager cmdManger;

        /// <summary>
        /// 消息命令管理类
        /// </summary>
        public static CommandManager CmdManger
        {
            get { return cmdManger ?? (cmdManger = new CommandManager(HsufContext.ApiHandler, HsufContext.TcpApiHandler)); }
        }
    }
}
