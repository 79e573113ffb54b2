// Stand-in for the trading core server: keeps the seed records in memory and computes every reply
// from the request (filters, count, pages, updates by key, token check, error replies).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text.Json;
using System.Threading;
using HSUF.TCP.Core.Business.Model;
using HSUF.Wpf.Core.Sdk;
using OBLELIN.CrdtRisk.Sdk.Model;
using OBLELIN.CrdtRisk.Sdk.Request;
using static HSUF.TCP.Core.Utility.StructUtil;

namespace CrdtCoreServer
{
    /// <summary>
    /// The records the core holds, loaded from seed.json.
    /// </summary>
    public class Seed
    {
        public List<QryCrdtRiskData> Risk;
        public List<QryCrdtSpecStkRiskData> SpecStkRisk;
        public List<QryCredSpecStkData> CredSpecStk;
        public List<QryCrdtTotalPositionData> TotalPosition;
        public QryCrdtTotalRiskMulData TotalRiskMul;
        public List<QryCrdtTotalStkRiskData> TotalStk;
    }

    public class CoreServer
    {
        public const int DefaultPort = 9100;

        private readonly Seed _data;
        private readonly HashSet<uint> _tokens = new HashSet<uint>();
        private readonly object _lock = new object();
        private uint _lastToken = (uint)Random.Shared.Next(1, 1 << 20);
        private TcpListener _listener;

        public CoreServer(string seedPath)
        {
            _data = JsonSerializer.Deserialize<Seed>(File.ReadAllText(seedPath), new JsonSerializerOptions { IncludeFields = true });
        }

        /// <summary>
        /// Listens on 127.0.0.1 (port 0: a free one) and returns the port.
        /// </summary>
        public int Start(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var client = _listener.AcceptTcpClient();
                    ThreadPool.QueueUserWorkItem(_ => Serve(client));
                }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)_listener.LocalEndpoint).Port;
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                var stream = client.GetStream();
                try
                {
                    while (true)
                    {
                        var request = TcpApiHandler.ReadMessage(stream);
                        lock (_lock)
                            stream.Write(Answer(request));
                    }
                }
                catch (IOException)
                {
                    // The client closed the connection.
                }
            }
        }

        private byte[] Answer(byte[] request)
        {
            var header = BytesToStruct<TcpMsgHeader>(request);
            if (header.uFuncNo == TcpApiHandler.LoginFuncNo)
            {
                header.uToken = ++_lastToken;
                _tokens.Add(header.uToken);
                return Reply(header, Array.Empty<byte>());
            }
            if (!_tokens.Contains(header.uToken))
                return Error(header, 1001, "令牌无效，请重新登录");
            switch (header.uFuncNo)
            {
                case 11268:
                {
                    var r = BytesToStruct<F10268_Request>(request);
                    return List(header, r.BizReq, r.TotalAction, _data.Risk.Where(x => r.CrdtRiskNo == 0 || x.CrdtRiskNo == r.CrdtRiskNo), n => new QryCrdtRiskData { RowCount = n });
                }
                case 10317:
                {
                    var r = BytesToStruct<F10317_Request>(request);
                    var i = _data.Risk.FindIndex(x => x.CrdtRiskNo == r.CrdtRiskNo);
                    if (i < 0)
                        return Error(header, 1002, "信用风控类目不存在：" + r.CrdtRiskNo);
                    var row = _data.Risk[i];
                    row.CrdtRiskStatus = r.CrdtRiskStatus == '0' ? row.CrdtRiskStatus : r.CrdtRiskStatus;
                    _data.Risk[i] = row;
                    return Reply(header, Array.Empty<byte>());
                }
                case 11295:
                {
                    var r = BytesToStruct<F11295_Request>(request);
                    return List(header, r.BizReq, r.TotalAction, _data.SpecStkRisk.Where(x =>
                        (r.ExchangeType == "!" || x.ExchangeType == r.ExchangeType)
                        && (string.IsNullOrEmpty(r.StockCode) || x.StockCode == r.StockCode)
                        && (r.CrdtRiskParamNo == 0 || x.CrdtRiskParamNo == r.CrdtRiskParamNo)), n => new QryCrdtSpecStkRiskData { RowCount = n });
                }
                case 10321:
                {
                    var r = BytesToStruct<F10321_Request>(request);
                    var code = r.StockCode == "!" ? "" : r.StockCode;
                    var i = _data.SpecStkRisk.FindIndex(x => x.ExchangeType == r.ExchangeType && x.StockCode == code
                        && x.CrdtRiskParamNo == r.CrdtRiskParamNo && x.CrdtRiskType == r.CrdtRiskType && x.FundAccount == r.FundAccount);
                    if (i < 0)
                        return Error(header, 1003, "个股单投资者风险记录不存在");
                    var row = _data.SpecStkRisk[i];
                    row.CrdtRiskStatus = r.CrdtRiskStatus == '0' ? row.CrdtRiskStatus : r.CrdtRiskStatus;
                    _data.SpecStkRisk[i] = row;
                    return Reply(header, Array.Empty<byte>());
                }
                case 11272:
                {
                    var r = BytesToStruct<F10272_Request>(request);
                    return List(header, r.BizReq, r.TotalAction, _data.CredSpecStk, n => new QryCredSpecStkData { RowCount = n });
                }
                case 10319:
                {
                    var r = BytesToStruct<F10319_Request>(request);
                    var i = _data.CredSpecStk.FindIndex(x => x.ETFType == r.ETFType && x.StockCode == r.StockCode);
                    if (i < 0)
                        return Error(header, 1004, "特定证券不存在：" + r.StockCode);
                    var row = _data.CredSpecStk[i];
                    row.MaintFactMax = r.MaintFactMax;
                    row.GuarFactMax = r.GuarFactMax;
                    _data.CredSpecStk[i] = row;
                    return Reply(header, Array.Empty<byte>());
                }
                case 1500:
                    return Records(header, _data.TotalPosition, 0);
                case 10314:
                {
                    var record = _data.TotalRiskMul;
                    record.Header = header;
                    record.Header.uMsgLen = (uint)Marshal.SizeOf<QryCrdtTotalRiskMulData>();
                    return StructToBytes(record);
                }
                case 10315:
                {
                    var r = BytesToStruct<F10315_Request>(request);
                    return List(header, r.BizReq, r.TotalAction, _data.TotalStk.Where(x =>
                        (string.IsNullOrEmpty(r.StockCode) || x.StockCode == r.StockCode)
                        && (string.IsNullOrEmpty(r.ExchangeType) || x.ExchangeType == r.ExchangeType)), n => new QryCrdtTotalStkRiskData { RowCount = n });
                }
                default:
                    return Error(header, 1000, "未知功能号：" + header.uFuncNo);
            }
        }

        /// <summary>
        /// TotalAction 1: one record whose RowCount is the total; 0: the page from the request's position.
        /// </summary>
        private static byte[] List<T>(TcpMsgHeader header, BizReqHeader biz, int totalAction, IEnumerable<T> rows, Func<int, T> count)
        {
            var records = totalAction == 1
                ? new List<T> { count(rows.Count()) }
                : rows.Skip((int)biz.szPositionSequenceNumber).Take(biz.uRequestNumber).ToList();
            return Records(header, records, biz.szPositionSequenceNumber);
        }

        private static byte[] Records<T>(TcpMsgHeader header, List<T> records, long position)
        {
            var bizHeader = new BizRspHeader { uResponseStructCount = records.Count, szPositionSequenceNumber = position };
            return Reply(header, StructToBytes(bizHeader).Concat(records.SelectMany(r => StructToBytes(r))).ToArray());
        }

        private static byte[] Reply(TcpMsgHeader header, byte[] body)
        {
            header.uMsgLen = (uint)(Marshal.SizeOf<TcpMsgHeader>() + body.Length);
            return StructToBytes(header).Concat(body).ToArray();
        }

        private static byte[] Error(TcpMsgHeader header, int errorNo, string message)
        {
            header.uMsgType |= TcpError.ErrorFlag;
            header.uMsgLen = (uint)Marshal.SizeOf<TcpError>();
            return StructToBytes(new TcpError { Header = header, ErrorNo = errorNo, ErrorMessage = message });
        }
    }
}
