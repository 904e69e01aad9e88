namespace CWordTAddinDTOs
{
    #region Using Directives

    using System;
    using System.IO.Pipes;
    using System.Text;
    using System.Threading;

    #endregion

    /// <summary>
    /// The named-pipe server through which CWord sends text to the add-in. It runs on a background
    /// thread and serves one client at a time; the next client waits on a second instance. The pipe
    /// is byte-mode (Mono has no message mode), so each read is handed on as it arrives, as UTF-8.
    /// </summary>
    public class NamedPipesHelper
    {
        public const string PipeName = "CWordTAddinPipe";

        private readonly object _lock = new object();
        private NamedPipeServerStream _waiting, _serving;
        private bool _stopping;
        private Action _onStopped;

        public void StartServer(Action<string> onReceive, Action<string> onError, Action onSuccess)
        {
            lock (_lock) { _stopping = false; _onStopped = null; }
            new Thread(() => Serve(onReceive, onError, onSuccess)) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Closes the pipe; onStopped runs on the server thread once it has ended.
        /// </summary>
        public void StopServer(Action onStopped)
        {
            lock (_lock)
            {
                _stopping = true;
                _onStopped = onStopped;
                if (_waiting != null) _waiting.Dispose();
                if (_serving != null) _serving.Dispose();
            }
        }

        private NamedPipeServerStream Listen()
        {
            lock (_lock)
            {
                if (_stopping) throw new ObjectDisposedException(PipeName);
                return _waiting = new NamedPipeServerStream(PipeName, PipeDirection.In, 2, PipeTransmissionMode.Byte);
            }
        }

        private void Serve(Action<string> onReceive, Action<string> onError, Action onSuccess)
        {
            byte[] bytes = new byte[4096];
            char[] chars = new char[Encoding.UTF8.GetMaxCharCount(bytes.Length)];
            try
            {
                NamedPipeServerStream server = Listen();
                onSuccess();
                while (true)
                {
                    server.WaitForConnection();
                    NamedPipeServerStream next = Listen();
                    lock (_lock) _serving = server;
                    using (server)
                    {
                        Decoder decoder = Encoding.UTF8.GetDecoder();
                        int read;
                        while ((read = server.Read(bytes, 0, bytes.Length)) > 0)
                        {
                            int count = decoder.GetChars(bytes, 0, read, chars, 0);
                            if (count > 0) onReceive(new string(chars, 0, count));
                        }
                    }
                    server = next;
                }
            }
            catch (Exception ex)
            {
                bool stopping;
                lock (_lock) stopping = _stopping;
                if (!stopping)
                {
                    onError(ex.Message);
                    return;
                }
            }
            if (_onStopped != null) _onStopped();
        }
    }
}
