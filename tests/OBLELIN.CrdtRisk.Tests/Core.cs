using System;
using System.IO;
using CrdtCoreServer;
using HSUF.Framework;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Working;
using HSUF.Wpf.Core.Sdk;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OBLELIN.CrdtRisk.Tests
{
    /// <summary>
    /// Does the host's part once for the run: one core server stand-in on a free loopback port, the
    /// handlers, the dictionary and the primary login (_Context.CmdManger keeps the first handler).
    /// </summary>
    internal static class Core
    {
        private static readonly Lazy<int> Port = new Lazy<int>(() =>
        {
            var port = new CoreServer(Path.Combine(AppContext.BaseDirectory, "seed.json")).Start(0);
            HsufContext.TcpApiHandler = new TcpApiHandler("127.0.0.1", port);
            HsufContext.ApiHandler = HsufContext.TcpApiHandler;
            HsufContext.UfcDic = new UfcDictionary(Path.Combine(AppContext.BaseDirectory, "SysDictionary.txt"));
            TcpToken.Head = HsufContext.TcpApiHandler.Login(2);
            return port;
        });

        /// <summary>
        /// Called by each test class's constructor, before anything reads _Context.CmdManger.
        /// </summary>
        public static void Start()
        {
            _ = Port.Value;
        }

        /// <summary>
        /// The header a view model sends to the primary core.
        /// </summary>
        public static TcpMsgHeader Header(uint funcNo)
        {
            return new TcpMsgHeader { uFuncNo = funcNo, uMsgType = 2, uToken = TcpToken.Head.uToken };
        }

        public static TRsp Run<TReq, TRsp>(ITcpWorkCommand<TReq, TRsp> command, TReq request)
        {
            var result = default(TRsp);
            command.ExecuteSync(request, wr => result = wr.Result);
            return result;
        }

        /// <summary>
        /// What the message boxes showed while the action ran.
        /// </summary>
        public static string Shown(Action action)
        {
            var old = Console.Out;
            var writer = new StringWriter();
            Console.SetOut(writer);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(old);
            }
            return writer.ToString();
        }
    }
}
