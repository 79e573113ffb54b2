// Stand-in for the host framework's API handlers: a TCP client of the trading core (host and port are
// its settings) that sends a request struct and parses the one reply framed by its TcpMsgHeader.uMsgLen.
using System;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Sdk;
using HSUF.TCP.Core.Utility;

namespace HSUF.Wpf.Core
{
    public class ApiHandler
    {
        public ApiHandler(string host, int port)
        {
            Host = host;
            Port = port;
        }

        public string Host { get; }

        public int Port { get; }
    }
}

namespace HSUF.Wpf.Core.Sdk
{
    public class TcpApiHandler : HSUF.Wpf.Core.ApiHandler
    {
        /// <summary>
        /// The function number of the login to a core.
        /// </summary>
        public const uint LoginFuncNo = 1;

        public TcpApiHandler(string host, int port) : base(host, port)
        {
        }

        /// <summary>
        /// Sends the request and parses its reply; timeout is in milliseconds, retries the connect attempts.
        /// </summary>
        public T Execute<T>(ITcpRequest<T> request, int timeout, int retries) where T : TcpBaseResponse, new()
        {
            var response = new T();
            response.Parser(Send(StructUtil.StructToBytes(request), timeout, retries));
            return response;
        }

        /// <summary>
        /// Logs in to the core for the message type (2 primary, 0x22 backup): the reply header carries the token.
        /// </summary>
        public TcpMsgHeader Login(byte msgType)
        {
            var header = new TcpMsgHeader { uFuncNo = LoginFuncNo, uMsgType = msgType, uMsgLen = (uint)Marshal.SizeOf<TcpMsgHeader>() };
            return StructUtil.BytesToStruct<TcpMsgHeader>(Send(StructUtil.StructToBytes(header), 10000, 1));
        }

        /// <summary>
        /// Reads one message: its header, then the rest of the uMsgLen bytes.
        /// </summary>
        public static byte[] ReadMessage(Stream stream)
        {
            var headerSize = Marshal.SizeOf<TcpMsgHeader>();
            var header = new byte[headerSize];
            stream.ReadExactly(header);
            var message = new byte[Math.Max(headerSize, StructUtil.BytesToStruct<TcpMsgHeader>(header).uMsgLen)];
            header.CopyTo(message, 0);
            stream.ReadExactly(message, headerSize, message.Length - headerSize);
            return message;
        }

        private byte[] Send(byte[] message, int timeout, int retries)
        {
            using var client = Connect(retries);
            client.ReceiveTimeout = client.SendTimeout = timeout;
            var stream = client.GetStream();
            stream.Write(message);
            return ReadMessage(stream);
        }

        private TcpClient Connect(int retries)
        {
            for (var attempt = 1; ; attempt++)
            {
                try
                {
                    return new TcpClient(Host, Port);
                }
                catch (SocketException) when (attempt < retries)
                {
                }
            }
        }
    }
}
