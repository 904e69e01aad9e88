/*
 * Stores a name, a start time and a note through plain get/set properties with no checks; a new
 * instance has null strings and DateTime.MinValue as its start.
 */
using System;

namespace XInfoNet
{
    public class markerSpeaker
    {
        private string mNome;
        private DateTime mInizio;
        private string mNote;

        public markerSpeaker()
        {

        }

        public string Nome
        {
            get { return mNome; }
            set { mNome = value; }
        }

        public DateTime Inizio
        {
            get { return mInizio; }
            set { mInizio = value; }
        }

        public string Note
        {
            get { return mNote; }
            set { mNote = value; }
        }
    }
}
