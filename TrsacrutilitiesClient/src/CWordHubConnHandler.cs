/*
 * Keeps a client's view of a numbered message stream in order by combining SignalR pushes with
 * HTTP fetches of the backlog. ConnectAsync opens the hub connection, routes pushes to
 * RetrieveShowMessage, and then loads past messages through RetrieveAllPastMsgs. _lastMsgChunck is
 * the shared cursor: the id of the last chunk handed to the display callbacks, starting at -1.
 * Pushes that skip ahead wait in _tmpDicChunks alongside fetched chunks, and ShowManyMsgs receives
 * them sorted by id before the dictionary is emptied. Both retrieval methods, and the fetch in
 * ConnectAsync, lock the instance, so only one thread at a time touches the cursor and the
 * dictionary.
 */
using Microsoft.AspNet.SignalR.Client;
using Beltato.TrascrSrvrDB.DTO;
using Beltato.TrascrSrvrDB.Entities;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace TrsacrutilitiesClient
{
    public class CWordHubConnHandler
    {
        private HubConnection _hubConnection;
        private IHubProxy _hubProxy;

        private Action OnCloseConnection;
        private Action<long, string, string, bool, string> ShowMsg;
        private Action<IList<ChunkMsgDTO>> ShowManyMsgs;
        /// <summary>
        /// Id of the last chunk passed to the UI; -1 means none yet, so the first fetch requests
        /// /api/AppMsgs/-1.
        /// </summary>
        long _lastMsgChunck = -1;

        /// <summary>
        /// Chunks waiting to be shown, keyed by id so that a chunk arriving both as a push and in a
        /// fetch is kept only once; emptied after every fetch attempt.
        /// </summary>
        private IDictionary<long, ChunkMsgDTO> _tmpDicChunks = new Dictionary<long, ChunkMsgDTO>();

        private string _serverHubUrl = "";
        private string _serverWebApiUrl = "";

        public CWordHubConnHandler(Action onCloseConnection, Action<long, string, string, bool, string> showMsg, Action<IList<ChunkMsgDTO>> showManyMsgs)
        {
            ShowMsg = showMsg;
            OnCloseConnection = onCloseConnection;
            ShowManyMsgs = showManyMsgs;
        }       

        public async Task<bool> ConnectAsync(string serverHubUrl, string serverWebApiUrl, HubInfo hubNfo)
        {
            _serverHubUrl = serverHubUrl;
            _serverWebApiUrl = serverWebApiUrl;

            // Reconnecting drops the old connection first, but the cursor and any buffered chunks
            // are kept, so the backlog fetch resumes after the last shown id.
            if (_hubConnection != null)
            {
                Disconnect();
                _hubConnection = null;
            }

            _hubConnection = new HubConnection(serverHubUrl + "/signalr/hubs");
            _hubConnection.Closed += OnCloseConnection;
            _hubProxy = _hubConnection.CreateHubProxy(hubNfo.Name);
            _hubProxy.On<long, string, string, bool, string>("addNewMessageToPage", (chunkId,user, msg, isComment, intInfo)=> {
                RetrieveShowMessage(chunkId, user, msg, isComment, intInfo);
            });
            await _hubConnection.Start();
            // The backlog is fetched after Start, so chunks pushed while it loads still go through
            // RetrieveShowMessage, once it is done.
            lock (this)
                return RetrieveAllPastMsgs(_lastMsgChunck, serverWebApiUrl);
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        private bool RetrieveShowMessage(long chunkMsgId, string user, string msg, bool isComment, string internalInfo)
        {
            // A chunk with an id beyond the next expected one means some were missed, so it is
            // buffered and the gap fetched; the next expected id is shown directly, and ids
            // already shown (by a fetch) are skipped.
            if (chunkMsgId <= _lastMsgChunck)
                return true;
            // With _lastMsgChunck at 4, id 5 is shown at once. Id 8 is buffered and a fetch runs
            // from 4; afterwards the cursor is the last fetched id, or 8 if the server returned
            // nothing.
            if ((_lastMsgChunck + 1) < chunkMsgId)
            {
                _tmpDicChunks[chunkMsgId] = ChunkMsgDTO.FromUserMsg(chunkMsgId, user, msg, isComment, internalInfo);
                return RetrieveAllPastMsgs(chunkMsgId, _serverWebApiUrl);
            }
            _lastMsgChunck = chunkMsgId;
            ShowMsg(chunkMsgId, user, msg, isComment, internalInfo);
            return true;
        }


        public void Disconnect()
        {
            if (_hubConnection != null)
            {
                _hubConnection.Dispose();
                _hubConnection = null;
            }
        }

        public bool SendMsg(string user, string msg, bool isComment, string internalInfo)
        {
            if (!string.IsNullOrEmpty(msg))
            {
                try
                {
                    // Blocks until the server call completes; any failure, including calling
                    // before ConnectAsync has created the proxy, ends in the empty catch and
                    // returns false.
                    _hubProxy.Invoke("Send", user, msg, isComment, internalInfo ?? "").Wait();
                    return true;
                }
                catch
                { }
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        public bool RetrieveAllPastMsgs(long chunkMsg, string srvAddress)
        {
            // The request always starts from the current cursor; chunkMsg only becomes the new
            // cursor when the response body is empty.
            var requestUri = new Uri(srvAddress + "/api/AppMsgs/" + _lastMsgChunck);

            IList<ChunkMsg> lMsgs = null;
            bool ret = false;
            try
            {
                Task<string> result;
                using (var client = new HttpClient())
                {
                    result = client.GetStringAsync(requestUri);
                    result.Wait();
                }
                lMsgs = RetrieveAllPastMessagesInner(chunkMsg, lMsgs, result);

                // Runs even when RetrieveAllPastMessagesInner reported a parse error, because that
                // method catches its own exceptions, so this path still returns true.
                ShowManyMsgs(_tmpDicChunks.OrderBy(x => x.Key)
                       .Select(x => x.Value)
                       .ToList());
                _tmpDicChunks.Clear();
                ret = true;
            }
            catch (Exception ex)
            {
                // After a failed request the buffered chunks are discarded and the cursor stays
                // where it was; the error goes out as a message with id -1.
                _tmpDicChunks.Clear();
                ShowMsg(-1, "ERRORE", ex.Message,false,null);
            }

            return ret;
        }

        private IList<ChunkMsg> RetrieveAllPastMessagesInner(long chunkMsg, IList<ChunkMsg> lMsgs, Task<string> t)
        {
            try
            {
                long lastChChunkId = chunkMsg;
                if (!string.IsNullOrWhiteSpace(t.Result))
                {
                    lMsgs = JsonConvert.DeserializeObject<IList<ChunkMsg>>(t.Result);
                    foreach (var chunkM in lMsgs)
                    {
                        _tmpDicChunks[chunkM.ChungMsgId] = new ChunkMsgDTO() {
                            Chunk = chunkM.Chunk, UName = chunkM.UName,
                            ChungMsgId = chunkM.ChungMsgId,
                            InternalInfo = chunkM.InternalInfo, IsComment = chunkM.IsComment
                        };
                        // The cursor follows the last element in response order, not the largest
                        // id.
                        lastChChunkId = chunkM.ChungMsgId;
                    }
                }
                _lastMsgChunck = lastChChunkId;
            }
            catch (Exception ex)
            {
                ShowMsg(-1, "ERRORE", ex.Message, false, null);
            }
            return lMsgs;
        }


    }
}
