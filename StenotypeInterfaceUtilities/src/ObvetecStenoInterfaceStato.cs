/*
 * Holds the per-instance state of a disposable partial class: a serial port with its name and baud
 * rate, a listener, connection and text-formatting flags, two lists of ClassBattute, an
 * accumulated string and a machine type.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Net.Sockets;
using System.Timers;
using AldaNex;

namespace StenotypeInterfaceUtilities
{
    public partial class ObvetecStenoInterface : IDisposable
    {
        SerialPort serialPort = null;
        public ObvetecSTENTURA _stentura;
        public bool bstenturaUSA_STENOTYPE = false;
        IObvetecStenoInterface listener = null;
        string portName = "";
        int    baudRate = 0;
        /// <summary>
        /// Marked volatile, so each read sees the latest value written by any thread instead of a
        /// cached copy.
        /// </summary>
        volatile bool isListening = false;
        bool  isConnected = false;
        bool isDisposed = false;
        bool isReading = false;
        bool isPaused = false;
        bool isEnabled = false;
        bool isLogging = false;
        bool atPhraseStart = false;
        bool endsWithDigit = false;
        bool afterNumber = false;
        bool dropTrailingChar = false;
        bool spaceBeforeNext = false;
        bool isSingleMark = false;
        bool skipSpaceOnce = false;
        bool isCalibrated = false;
        bool isUpperCase = false;
        bool capitalizeNextWord = false;
        bool mapSuffixes = false;
        /// <summary>
        /// Both lists are created empty at construction, so they are never null.
        /// </summary>
        List<ClassBattute> pendingPhrases = new List<ClassBattute>();
        List<ClassBattute> pendingStrokes = new List<ClassBattute>();
        string accumulated = "";
        bool isStarted = false;
        /// <summary>
        /// Defaults to STENTURA until changed.
        /// </summary>
        tipoMacchina machineType = tipoMacchina.STENTURA;
    }
}
