// Stand-in for HSUF.TCP.Core of the host framework: the message headers, the struct marshalling, the
// response base class and the work commands that the module's requests and replies are built on.
using System;
using System.Runtime.InteropServices;
using HSUF.TCP.Core.Business.Model;
using HSUF.TCP.Core.Utility;

namespace HSUF.TCP.Core.Business.Model
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct TcpMsgHeader
    {
        public uint uFuncNo;
        /// <summary>
        /// 2 primary core, 0x22 backup core; a reply with TcpError.ErrorFlag set is an error.
        /// </summary>
        public byte uMsgType;
        public uint uToken;
        public uint uMsgLen;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BizReqHeader
    {
        public long szPositionSequenceNumber;
        public ushort uRequestNumber;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BizRspHeader
    {
        public int uResponseStructCount;
        public long szPositionSequenceNumber;
        public sbyte uFlags;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Ansi)]
    public struct TcpError
    {
        public const byte ErrorFlag = 0x80;

        public TcpMsgHeader Header;
        public int ErrorNo;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string ErrorMessage;
    }

    /// <summary>
    /// The session's header, carrying the token of the login to the primary core.
    /// </summary>
    public static class TcpToken
    {
        public static TcpMsgHeader Head;
    }
}

namespace HSUF.TCP.Core.Business.Utility
{
    public enum ESwitch
    {
        On,
        Off
    }

    /// <summary>
    /// Marks whether a request field is copied when the request is cloned.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class CloneFieldAttribute : Attribute
    {
        public CloneFieldAttribute(ESwitch clone)
        {
        }
    }
}

namespace HSUF.TCP.Core.Utility
{
    public static class StructUtil
    {
        /// <summary>
        /// The marshalled length of the message.
        /// </summary>
        public static uint EncryptionLength<T>(T message) where T : struct
        {
            return (uint)Marshal.SizeOf<T>();
        }

        public static T BytesToStruct<T>(byte[] bytes)
        {
            var size = Marshal.SizeOf<T>();
            var ptr = Marshal.AllocHGlobal(size);
            try
            {
                Marshal.Copy(bytes, 0, ptr, size);
                return Marshal.PtrToStructure<T>(ptr);
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }

        public static byte[] StructToBytes(object message)
        {
            var bytes = new byte[Marshal.SizeOf(message)];
            var ptr = Marshal.AllocHGlobal(bytes.Length);
            try
            {
                Marshal.StructureToPtr(message, ptr, false);
                Marshal.Copy(ptr, bytes, 0, bytes.Length);
                return bytes;
            }
            finally
            {
                Marshal.FreeHGlobal(ptr);
            }
        }
    }
}

namespace HSUF.TCP.Core.Sdk
{
    /// <summary>
    /// A request struct whose reply is parsed by TResponse.
    /// </summary>
    public interface ITcpRequest<TResponse>
    {
    }

    /// <summary>
    /// A reply: TcpMsgHeader first; list replies go on with BizRspHeader and the records; an error reply is a TcpError.
    /// </summary>
    public abstract class TcpBaseResponse
    {
        public bool IsError { get; private set; }

        public int ErrorNo { get; private set; }

        public string ErrorMessage { get; private set; }

        public abstract void Parser(byte[] ar);

        protected void SetIsErrorAndErrorMessage(byte[] ar)
        {
            IsError = (StructUtil.BytesToStruct<TcpMsgHeader>(ar).uMsgType & TcpError.ErrorFlag) != 0;
            if (IsError)
            {
                var error = StructUtil.BytesToStruct<TcpError>(ar);
                ErrorNo = error.ErrorNo;
                ErrorMessage = error.ErrorMessage;
            }
        }

        protected byte[] FilterMsgHeader(byte[] ar)
        {
            return ar[Marshal.SizeOf<TcpMsgHeader>()..];
        }

        protected byte[] FilterBizHeader(byte[] ar, BizRspHeader header)
        {
            return ar[Marshal.SizeOf<BizRspHeader>()..];
        }
    }
}

namespace HSUF.TCP.Core.Working
{
    public interface ITcpWorkCommand<TReq, TRsp>
    {
        void ExecuteSync(TReq request, Action<TcpWorkResult<TRsp>> callback);
    }

    public class TcpWorkResult<TRsp>
    {
        public TcpWorkResult(TRsp result)
        {
            Result = result;
        }

        public TRsp Result { get; }
    }

    /// <summary>
    /// Runs the send function and hands its reply to the callback on the calling thread.
    /// </summary>
    public class TcpWorkCommand<TReq, TRsp> : ITcpWorkCommand<TReq, TRsp>
    {
        private readonly Func<TReq, TRsp> _send;

        public TcpWorkCommand(Func<TReq, TRsp> send)
        {
            _send = send;
        }

        public void ExecuteSync(TReq request, Action<TcpWorkResult<TRsp>> callback)
        {
            callback(new TcpWorkResult<TRsp>(_send(request)));
        }
    }
}
