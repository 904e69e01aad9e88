namespace StenotypeInterfaceUtilities
{
    using System;
    using System.Collections.Generic;
    using AldaNex;

    public partial class ObvetecStenoInterface
    {
        /// <summary>
        /// With it set, the delete-word chord always deletes in the editor; otherwise it first drops
        /// the queued phrases.
        /// </summary>
        public bool bCancellazioneStar = false;
        List<ClassBattute> dizionario;
        readonly comparatoreBattute comparatore = new comparatoreBattute();

        /// <summary>
        /// The caller hands in its editor and the dictionary entries; the strokes come from the
        /// Stentura control the class holds.
        /// </summary>
        public ObvetecStenoInterface(IObvetecStenoInterface listener, List<ClassBattute> battute)
        {
            this.listener = listener;
            dizionario = new List<ClassBattute>(battute);
            dizionario.Sort(comparatore);
            pendingCommand = string.Empty;
            _stentura = new ObvetecSTENTURA();
            _stentura.OnInvioStrisciata += InvioStrisciata;
        }

        /// <summary>
        /// Strokes separated by spaces, as the control sends them: a known command is handled at
        /// once, any other stroke is queued as a phrase and translated.
        /// </summary>
        public void InvioStrisciata(string strisciata)
        {
            foreach (string s in strisciata.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (listener != null)
                {
                    listener.callbackStriscia(s);
                }
                if (HandleCommand(s))
                {
                    continue;
                }
                pendingPhrases.Add(new ClassBattute { Bat = s });
                ProcessInput(s);
            }
        }

        /// <summary>
        /// Dictionary look-up of the exact key; idx is the entry's index, negative when missing.
        /// </summary>
        private void LookUp(string s, out bool found, out string com, out string sem, out bool bInz, out int idx)
        {
            idx = dizionario.BinarySearch(new ClassBattute { Bat = s }, comparatore);
            found = idx >= 0;
            com = found ? dizionario[idx].Com : string.Empty;
            sem = found ? dizionario[idx].Sem : string.Empty;
            bInz = found && dizionario[idx].bInz;
        }

        /// <summary>
        /// The last n characters of s.
        /// </summary>
        private string Right(string s, int n)
        {
            if (n <= 0)
            {
                return string.Empty;
            }
            return n >= s.Length ? s : s.Substring(s.Length - n);
        }

        /// <summary>
        /// End of an output: the queued phrases are done with and the editor refreshes.
        /// </summary>
        private void EndOutput()
        {
            pendingPhrases.Clear();
            if (listener != null)
            {
                listener.callbackRefreshStrings();
            }
        }

        /// <summary>
        /// A stroke that is not in the dictionary.
        /// </summary>
        private void ReportError(string s)
        {
            if (listener != null)
            {
                listener.callbackError(s);
            }
        }

        public void Dispose()
        {
            _stentura.Dispose();
        }
    }
}
