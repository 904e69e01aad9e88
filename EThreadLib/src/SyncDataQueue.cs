using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace EThreadLib
{
    public class SyncDataQueue
    {
        private Queue<STROMPacket> myQueue;
        private int limitMaxElem = 150000;

        private readonly object qInUse = new object();

        public SyncDataQueue()
        {
            myQueue = new Queue<STROMPacket>(100);
        }


        public int ElemInQueue()
        {
            lock (qInUse) { return myQueue.Count(); }

        }

        /// <summary>
        /// inserisce l'elemento ricevuto nella coda prima che venga elaborato; se la coda è piena scarta gli elementi più vecchi
        /// </summary>
        /// <param name="sToEnqueue"></param>
        public void EnqueuePckt(STROMPacket sToEnqueue)
        {
            lock (qInUse)
            {
                while (myQueue.Count >= limitMaxElem) myQueue.Dequeue();
                myQueue.Enqueue(sToEnqueue);
                Monitor.Pulse(qInUse);
            }
        }

        /// <summary>
        /// estrae l'elemento in cima alla coda che viene subito cancellato in caso non ci sia nessun elemento da procesare ritorna null
        /// </summary>
        /// <returns></returns>
        public STROMPacket DequePackt()
        {
            lock (qInUse)
            {
                if (myQueue.Count < 1) return null;
                return myQueue.Dequeue();
            }
        }
        
        /// <summary>
        /// aspetta un segnale di utilizzabilità della textqueue
        /// </summary>
        public void Aspetta(int msec)
        {
            lock (qInUse)
            {
                Monitor.Wait(qInUse, msec);
            }
        }
    }
}
