using System;
using System.Net;

namespace EThreadLib
{
    /// <summary>
    /// stato di un client collegato all'evento: dove risponde, quanto lavoro ha ricevuto e quando si è fatto sentire l'ultima volta
    /// </summary>
    public class SessionInfo
    {
        public IPEndPoint clientSender;
        public int totalOckets;
        public DateTime dataLostTime = DateTime.Now;
    }
}
