/*
 * Logs in to the backup core with message type 0x22 and keeps the token from the reply header in a
 * static property, which only GetSLAVEToken sets.
 */
using HSUF.Framework;

namespace OBLELIN.Domain.Services
{
    /// <summary>
    /// 备机信息服务：备机登录及其令牌
    /// </summary>
    public static class SvaleInfoServer
    {
        /// <summary>
        /// 备机令牌
        /// </summary>
        public static uint SlaveToken { get; private set; }

        /// <summary>
        /// 登录备机（消息类型0x22），保存其令牌；登录失败时抛出异常
        /// </summary>
        public static void GetSLAVEToken()
        {
            SlaveToken = HsufContext.TcpApiHandler.Login(0x22).uToken;
        }
    }
}
