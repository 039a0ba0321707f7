/*
 * Disposable client contract: connect with a completion callback, with asynchronous Send and Recv.
 */
using System;

namespace Jalrinor.Net {
    /// <summary>
    /// 客户端接口。
    /// </summary>
    public interface IClient<TData> : IDisposable {
        void Connect(Action callback);
        void Disconnect();
        IAsyncResult Send(TData tdata);
        IAsyncResult Recv();
    }
}
