// The short host example: does the host's part (handlers, dictionary, login to the primary core) and
// shows the four screens, a tab each. Runs on Windows: dotnet run --project example/CrdtRiskHost -- [host] [port]
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using HSUF.Framework;
using HSUF.TCP.Core.Business.Model;
using HSUF.Wpf.Core.Sdk;
using OBLELIN.CrdtRisk.Views;

namespace CrdtRiskHost
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            var host = args.Length > 0 ? args[0] : "127.0.0.1";
            var port = args.Length > 1 ? int.Parse(args[1]) : 9100;
            HsufContext.TcpApiHandler = new TcpApiHandler(host, port);
            HsufContext.ApiHandler = HsufContext.TcpApiHandler;
            HsufContext.UfcDic = new UfcDictionary(Path.Combine(AppContext.BaseDirectory, "SysDictionary.txt"));
            TcpToken.Head = HsufContext.TcpApiHandler.Login(2);

            var app = new Application();
            var tabs = new TabControl();
            tabs.Items.Add(new TabItem { Header = "信用风险查询", Content = new CrdtRiskInfoQryView() });
            tabs.Items.Add(new TabItem { Header = "特定证券风险参数", Content = new CrdtSpecStkRiskParamsQryView() });
            tabs.Items.Add(new TabItem { Header = "个股单投资者风险详情", Content = new CrdtSpecStkRiskInfoQryView() });
            tabs.Items.Add(new TabItem { Header = "总标的建仓情况", Content = new CrdtTotalDataView() });
            app.Run(new Window { Title = "信用风险控制", Width = 1000, Height = 600, Content = tabs });
        }
    }
}
