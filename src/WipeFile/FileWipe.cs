/*
 * Overwrites a file's contents with one or more byte patterns chosen by a wipe method, then
 * optionally truncates, renames, re-dates and deletes it; RemoveDirectory applies the rename,
 * re-date and delete steps to a directory. Wipe picks the pass list, and each pass fills the
 * shared _Buffer through one of the FillBuffer overloads and then calls Overwrite, which writes
 * that buffer over the whole file from offset zero. The file stream is opened once for the whole
 * wipe, or once per pass when OpenFileOnEachStep is set, and closed in matching finally blocks.
 * Progress is raised through OnWipeProgress with the current and maximum pass numbers. Every
 * failure is reported as an EWipeResult code, and the exception text is kept in the static
 * LastErrorMessage.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using Fnc = Cyreria.CyreriaProject.Fnc;
using System.Runtime.CompilerServices;

namespace WipeFile
{
    /// <summary>
    /// Holds the settings, the pattern buffer and the open stream for one file at a time, so an
    /// instance should run one Wipe call at a time: the fields _Buffer, FS, BW, _FileName and the
    /// step counters are shared by all the private helpers.
    /// </summary>
    class FileWipe
    {
        /// <summary>
        /// Static, so one message slot is shared by every instance: each catch block in the class
        /// writes ex.Message here before returning its error code, and the constructor clears it.
        /// </summary>
        public static string LastErrorMessage = "";

        /// <summary>
        /// Carries one progress report: the stream position at the moment it was raised, which kind
        /// of point in the pass it marks, and the pass number out of the total for the chosen
        /// method.
        /// </summary>
        public class WipeProgressEventArgs : EventArgs
        {
            /// <summary>
            /// StartOfFile is raised after seeking to offset zero, InFile after full-buffer writes
            /// once enough bytes have built up, and EndOfFile after the last partial block has been
            /// flushed.
            /// </summary>
            public enum EEventType
            {
                InFile = 0,
                StartOfFile,
                EndOfFile,
            }

            private long _Position = 0;
            private int _CurrentStep = 0;
            private int _MaxSteps = 0;
            private EEventType _EventType = EEventType.InFile;

            /// <summary>
            /// The step values come from the wiper's counters at the moment of the event, so
            /// iCurrentStep runs from 1 up to iMaxSteps within a single Wipe call.
            /// </summary>
            public WipeProgressEventArgs(long iPosition, EEventType etType, int iCurrentStep, int iMaxSteps)
            {
                _Position = iPosition;
                _EventType = etType;
                _CurrentStep = iCurrentStep;
                _MaxSteps = iMaxSteps;
            }

            public EEventType EventType
            {
                get { return _EventType; }
            }

            public long Position
            {
                get { return _Position; }
            }

            /// <summary>
            /// Stored as int but exposed as long; the widening conversion in the getter loses
            /// nothing.
            /// </summary>
            public long CurrentStep
            {
                get { return _CurrentStep; }
            }

            public long MaxSteps
            {
                get { return _MaxSteps; }
            }
        }

        /// <summary>
        /// Handlers run on the thread that called Wipe, between buffer writes, so a slow handler
        /// slows the wipe itself.
        /// </summary>
        public delegate void WipeProgressEventHandler(object sender, WipeProgressEventArgs e);
        public event WipeProgressEventHandler OnWipeProgress;

        /// <summary>
        /// Builds the event arguments only when at least one handler is attached, pairing the given
        /// position with the current _CurrentWipeStep and _MaxWipeSteps.
        /// </summary>
        protected virtual void event_WipeProgress(long iPosition, WipeProgressEventArgs.EEventType evType)
        {
            if (this.OnWipeProgress != null)
            {
                WipeProgressEventArgs wp = new WipeProgressEventArgs(iPosition, evType, this._CurrentWipeStep, this._MaxWipeSteps);
                this.OnWipeProgress(this, wp);
            }
        }

        /// <summary>
        /// The first three values are numbered 0 to 2 and the rest run from 11 to 21; Wipe has a
        /// case for each name, and any other value, such as one cast from an int, reaches its
        /// default branch and returns Error.
        /// </summary>
        public enum EWipeMethod
        {
            WipeFileSimple = 0,
            WipeFileMedium,
            WipeFileSecure,
            Zero = 11,
            Random,
            RandomZero,
            ZeroRandom,
            MSCipher,
            NAVSO_MFM,
            NAVSO_RLL,
            DoD_USAF,
            BitToggle,
            NATO,
            PeterGutmann
        }

        /// <summary>
        /// Values are grouped by range: general results from 0, file errors from 11 and directory
        /// errors from 111. Each directory code equals the file code for the same kind of step plus
        /// 100, for example FileRenameError is 17 and DirectoryRenameError is 117.
        /// </summary>
        public enum EWipeResult
        {
            Success = 0,
            Aborted,
            Error,

            FileNotFound = 11,
            FileAccessError,
            FileWriteError,
            FileSetAttributeError,
            FileSetDateTimeError,
            FileTruncateError,
            FileRenameError,
            FileDeleteError,

            DirectoryNotFound = 111,
            DirectorySetAttributeError = 114,
            DirectorySetDateTimeError = 115,
            DirectoryRenameError = 117,
            DirectoryDeleteError = 118
        }

        /// <summary>
        /// Flag values are combined bitwise, and Wipe and RemoveDirectory test each bit on its own,
        /// so any mix can be requested.
        /// </summary>
        [Flags]
        public enum EWipeAction : ushort
        {
            None = 0,
            ChangeMACTime = 1,
            TruncateFile = 2,
            RenameFile = 4,
            DeleteFile = 8,
            /// <summary>
            /// Sets all sixteen bits of the ushort, so every flag test succeeds; TruncateFile is
            /// not tested by RemoveDirectory, so it has no effect on directories.
            /// </summary>
            All = 65535
        }

        /// <summary>
        /// One generator per instance is reused for every random buffer fill, so successive blocks
        /// and passes get different bytes.
        /// </summary>
        private Random _RND = new Random();
        /// <summary>
        /// The pattern that Overwrite writes repeatedly; each FillBuffer overload resizes it to at
        /// least MIN_BUFFER_LENGTH and rewrites every byte before a pass starts.
        /// </summary>
        private byte[] _Buffer = new byte[0];

        private string _FileName = "";
        private long _FileSize = 0;
        /// <summary>
        /// FS and BW are opened together by OpenFile and released together by CloseFile, since
        /// closing the BinaryWriter also closes the FileStream under it.
        /// </summary>
        private FileStream FS = null;
        private BinaryWriter BW = null;
        /// <summary>
        /// Polled by Overwrite after each full-buffer write; Wipe resets it at start, so an Abort
        /// call made before Wipe begins has no effect.
        /// </summary>
        private bool _Abort = false;

        /// <summary>
        /// Default of 102400 bytes; byte-pattern and random fills use it exactly, while string
        /// fills may round it down to a whole number of pattern copies.
        /// </summary>
        private int _DefaultBufferLength = 1024 * 100;
        /// <summary>
        /// True only after the parameterless FillBuffer; Overwrite then refills the buffer after
        /// every full block, so no two blocks of a random pass share the same bytes.
        /// </summary>
        private bool _IsRandomBuffer = false;
        /// <summary>
        /// When true, FillBuffer(string) sizes the buffer to a whole multiple of the encoded
        /// pattern, so the pattern does not break off at a block boundary within the file.
        /// </summary>
        private bool _BufferAutoFitWipeString = true;
        /// <summary>
        /// When false, one stream is held open across all passes; when true, each Overwrite call
        /// opens and closes the file around its own pass.
        /// </summary>
        private bool _OpenFileOnEachStep = false;

        private const int MIN_BUFFER_LENGTH = 256;
        private const string DEF_WIPE_STRING = "WipeFile --- Cyreria.at --- ";
        /// <summary>
        /// Never null or empty: the setter falls back to DEF_WIPE_STRING, and FillBuffer(string)
        /// repeats the same fallback for literals passed to it directly.
        /// </summary>
        private string _WipeString = DEF_WIPE_STRING;
        private EWipeMethod _WipeMethod = EWipeMethod.WipeFileSimple;
        private EWipeAction _WipeAction = EWipeAction.All;
        /// <summary>
        /// Minimum number of bytes written between InFile events; with the default 0 an event
        /// follows every full-buffer write.
        /// </summary>
        private long _WipeProgressByteStep = 0;
        /// <summary>
        /// The ticks value picks the mode in SetFileMACTime: the default new DateTime(0) gives a
        /// fixed date of 1 January 2000, new DateTime(1) gives a random date, and any other value
        /// is applied as given.
        /// </summary>
        private DateTime _FileMACTime = new DateTime(0);
        /// <summary>
        /// Lower year bound for random dates; the setter raises anything below 1980 to 1980.
        /// </summary>
        private int _FileMACTimeRandomMin = 1980;
        private int _FileMACTimeRandomMax = 2099;
        /// <summary>
        /// Pass counter incremented at the start of each Overwrite; Wipe resets it to 0 and sets
        /// _MaxWipeSteps to the number of passes in the chosen method.
        /// </summary>
        private int _CurrentWipeStep = 0;
        private int _MaxWipeSteps = 0;

        public string FileName
        {
            get { return _FileName; }
            set 
            {
                _FileName = value;

                // The size is read as soon as the name is set; if the file cannot be read, for
                // example because it does not exist, the exception is swallowed and _FileSize
                // keeps its previous value.
                try
                {
                    FileInfo fi = new FileInfo(_FileName);
                    this._FileSize = fi.Length;
                }
                catch { }
            }
        }

        public long FileSize
        {
            get { return _FileSize; }
            set { _FileSize = value; }
        }

        public bool OpenFileOnEachStep
        {
            get { return _OpenFileOnEachStep; }
            set { _OpenFileOnEachStep = value; }
        }

        /// <summary>
        /// Values below MIN_BUFFER_LENGTH are raised to 256, so the buffer can never be empty or
        /// tiny.
        /// </summary>
        public int DefaultBufferLength
        {
            get { return _DefaultBufferLength; }
            set 
            {
                if (value < MIN_BUFFER_LENGTH)
                {
                    value = MIN_BUFFER_LENGTH;
                }

                _DefaultBufferLength = value; 
            }
        }

        public bool BufferAutoFitWipeString
        {
            get { return _BufferAutoFitWipeString; }
            set { _BufferAutoFitWipeString = value; }
        }

        public string WipeString
        {
            get { return _WipeString; }
            set 
            {
                _WipeString = value;

                if (string.IsNullOrEmpty(_WipeString))
                {
                    _WipeString = DEF_WIPE_STRING;
                }
            }
        }

        public EWipeMethod WipeMethod
        {
            get { return _WipeMethod; }
            set { _WipeMethod = value; }
        }

        public EWipeAction WipeAction
        {
            get { return _WipeAction; }
            set { _WipeAction = value; }
        }

        public long WipeProgressByteStep
        {
            get { return _WipeProgressByteStep; }
            set { _WipeProgressByteStep = value; }
        }

        public DateTime FileMACTime
        {
            get { return _FileMACTime; }
            set { _FileMACTime = value; }
        }

        public int FileMACTimeRandomMin
        {
            get { return _FileMACTimeRandomMin; }
            set 
            {
                _FileMACTimeRandomMin = value;

                if (_FileMACTimeRandomMin < 1980)
                {
                    _FileMACTimeRandomMin = 1980;
                }
            }
        }

        /// <summary>
        /// Upper year bound for random dates; the setter lowers anything above 2099 to 2099. No
        /// check ties it to the minimum, and if the minimum ends up larger, Random.Next in
        /// SetFileMACTime throws outside its try block, so the exception leaves Wipe.
        /// </summary>
        public int FileMACTimeRandomMax
        {
            get { return _FileMACTimeRandomMax; }
            set 
            {
                _FileMACTimeRandomMax = value;

                if (_FileMACTimeRandomMax > 2099)
                {
                    _FileMACTimeRandomMax = 2099;
                }
            }
        }

        public FileWipe()
        {
            FileWipe.LastErrorMessage = "";
        }

        ~FileWipe()
        {
            Array.Resize(ref _Buffer, 0);
        }


        /// <summary>
        /// Runs the whole wipe: it resets the counters, opens the file unless it is opened per
        /// pass, runs each pass as a FillBuffer call followed by Overwrite, and stops at the first
        /// result other than Success. The file is closed before the follow-up actions run, and
        /// those run only when every pass succeeded, in the fixed order truncate, rename, re-date,
        /// delete.
        /// </summary>
        public EWipeResult Wipe()
        {
            _CurrentWipeStep = 0;
            _Abort = false;
            EWipeResult wrRes;

            // If this open fails, the method returns before the try block, so the finally block
            // never calls CloseFile on a stream that was not opened.
            if (!_OpenFileOnEachStep)
            {
                wrRes = OpenFile();
                if (wrRes != EWipeResult.Success)
                {
                    return wrRes;
                }
            }

            try
            {
                // In every case _MaxWipeSteps equals the number of Overwrite calls that follow it,
                // so progress reports can reach MaxSteps exactly; adding or removing a pass means
                // changing that count too.
                switch (_WipeMethod)
                {
                    // A single pass that repeats the configured WipeString across the file.
                    case EWipeMethod.WipeFileSimple:
                        _MaxWipeSteps = 1;

                        FillBuffer(_WipeString);

                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        break;

                    // Zero bytes first, then the WipeString pattern on top, two passes in all.
                    case EWipeMethod.WipeFileMedium:
                        _MaxWipeSteps = 2;

                        FillBuffer((byte)0);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer(_WipeString);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        break;

                    // Four passes: the fixed bytes 0, 128 and 255 in that order, then the
                    // WipeString pattern.
                    case EWipeMethod.WipeFileSecure:
                        _MaxWipeSteps = 4;

                        FillBuffer((byte)0);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)128);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)255);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer(_WipeString);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        break;

                    case EWipeMethod.Zero:
                        _MaxWipeSteps = 1;

                        FillBuffer((byte)0);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        break;

                    // The parameterless FillBuffer marks the buffer as random, so Overwrite draws
                    // fresh bytes for every block of this pass.
                    case EWipeMethod.Random:
                        _MaxWipeSteps = 1;

                        FillBuffer();
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        break;

                    case EWipeMethod.RandomZero:
                        _MaxWipeSteps = 2;

                        FillBuffer();
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        break;

                    case EWipeMethod.ZeroRandom:
                        _MaxWipeSteps = 2;

                        FillBuffer((byte)0);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer();
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }


                        break;

                    // Three fixed-byte passes: 0, then 128, then 255.
                    case EWipeMethod.MSCipher:
                        _MaxWipeSteps = 3;

                        FillBuffer((byte)0);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)128);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)255);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }
                        break;

                    case EWipeMethod.NAVSO_MFM:
                        _MaxWipeSteps = 3;

                        FillBuffer((byte)255);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        // A short literal passed to FillBuffer(string) is encoded with
                        // Encoding.Default and repeated to fill the buffer; its length is above
                        // one, so it is auto-fitted like the WipeString.
                        FillBuffer("¿ÿÿÿ");
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer();
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        break;

                    case EWipeMethod.NAVSO_RLL:
                        _MaxWipeSteps = 3;

                        FillBuffer((byte)255);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer("'ÿÿÿ");
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer();
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        break;

                    // Zero bytes, then 255, then a random pass.
                    case EWipeMethod.DoD_USAF:
                        _MaxWipeSteps = 3;

                        FillBuffer((byte)0);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)255);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer();
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }
                        
                        break;

                    // Alternates 0 and 255 for four passes, ending on 255.
                    case EWipeMethod.BitToggle:
                        _MaxWipeSteps = 4;

                        FillBuffer((byte)0);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)255);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)255);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        break;

                    // Six passes alternating 0 and 255, then one random pass, seven in all.
                    case EWipeMethod.NATO:
                        _MaxWipeSteps = 7;

                        FillBuffer((byte)0);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)255);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)255);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)255);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer();
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        break;

                    // Thirty-five passes in this order: 4 random, the bytes 0x55 and 0xAA, three
                    // rotations of one three-character pattern, the sixteen bytes 0x00 to 0xFF in
                    // steps of 0x11, the same three rotations again, three rotations of a second
                    // pattern, and 4 random.
                    case EWipeMethod.PeterGutmann:
                        _MaxWipeSteps = 35;

                        FillBuffer();
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer();
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer();
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer();
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0x55);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0xAA);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        // The three literals here contain the same three characters, each shifted
                        // one place to the left of the one before.
                        FillBuffer("\x92I$");
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer("I$\x92");
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer("$\x92I");
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0x00);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0x11);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0x22);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0x33);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0x44);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0x55);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0x66);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0x77);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0x88);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0x99);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0xAA);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0xBB);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0xCC);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0xDD);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0xEE);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer((byte)0xFF);
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        // The same three rotations as earlier in this method are repeated here.
                        FillBuffer("\x92I$");
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer("I$\x92");
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer("$\x92I");
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        // A second group of three literals, again each one a rotation of the
                        // previous one.
                        FillBuffer("m¶Û");
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer("¶Ûm");
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer("Ûm¶");
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer();
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer();
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer();
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        FillBuffer();
                        wrRes = Overwrite();
                        if (wrRes != EWipeResult.Success)
                        {
                            return wrRes;
                        }

                        break;

                    // Returning from inside the try block still runs the finally block, so the
                    // stream opened above is closed for an unknown method too.
                    default:
                        return EWipeResult.Error;
                }
            }
            finally
            {
                // Must close before the follow-up actions: the stream was opened with
                // FileShare.None, so truncating, renaming or deleting the file while it is held
                // open here would fail.
                if (!_OpenFileOnEachStep)
                {
                    CloseFile();
                }
            }

            // Truncation runs while the file still has its original name, and rename comes next,
            // so _FileName is updated before the re-date and delete steps use it.
            if ((_WipeAction & EWipeAction.TruncateFile) == EWipeAction.TruncateFile)
            {
                wrRes = TruncateFile();
                if (wrRes != EWipeResult.Success)
                {
                    return wrRes;
                }
            }

            // RenameFile replaces _FileName with the new path on success, so the re-date and
            // delete steps below act on the renamed file.
            if ((_WipeAction & EWipeAction.RenameFile) == EWipeAction.RenameFile)
            {
                wrRes = RenameFile();
                if (wrRes != EWipeResult.Success)
                {
                    return wrRes;
                }
            }

            // Re-dating before deletion means the file's times are changed before it is removed.
            if ((_WipeAction & EWipeAction.ChangeMACTime) == EWipeAction.ChangeMACTime)
            {
                wrRes = SetFileMACTime(_FileMACTime);
                if (wrRes != EWipeResult.Success)
                {
                    return wrRes;
                }
            }

            // Runs last; when DeleteFile is not requested, the overwritten (and perhaps renamed
            // and truncated) file stays on disk under _FileName.
            if ((_WipeAction & EWipeAction.DeleteFile) == EWipeAction.DeleteFile)
            {
                wrRes = DeleteFile();
                if (wrRes != EWipeResult.Success)
                {
                    return wrRes;
                }
            }

            return EWipeResult.Success;
        }

        /// <summary>
        /// Goes through the FileName setter, so the cached size is refreshed before the wipe
        /// starts.
        /// </summary>
        public EWipeResult Wipe(string sFileName)
        {
            this.FileName = sFileName;
            return Wipe();
        }

        /// <summary>
        /// Only sets the flag; Overwrite sees it after its next full-buffer write and returns
        /// Aborted, which skips every remaining pass and all follow-up actions.
        /// </summary>
        public void Abort()
        {
            _Abort = true;
        }

        /// <summary>
        /// Clears the file's attributes first, for example a read-only flag, so that it can be
        /// opened for writing and later renamed or deleted. The file is then opened for read and
        /// write with no sharing, which keeps other handles out for as long as the stream stays
        /// open.
        /// </summary>
        private EWipeResult OpenFile()
        {
            if (!File.Exists(_FileName))
            {
                return EWipeResult.FileNotFound;
            }

            try
            {
                File.SetAttributes(_FileName, FileAttributes.Normal);
            }
            catch (Exception ex)
            {
                FileWipe.LastErrorMessage = ex.Message;
                return EWipeResult.FileSetAttributeError;
            }

            try
            {
                try
                {
                    // FileMode.Open keeps the current length, so Overwrite writes over exactly the
                    // bytes that are already there and does not grow the file.
                    FS = new FileStream(_FileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None);
                    BW = new BinaryWriter(FS);
                }
                catch (Exception ex)
                {
                    FileWipe.LastErrorMessage = ex.Message;
                    return EWipeResult.FileAccessError;
                }

                return EWipeResult.Success;
            }
            catch (Exception ex)
            {
                FileWipe.LastErrorMessage = ex.Message;
                return EWipeResult.FileWriteError;
            }
        }

        /// <summary>
        /// Closing the writer flushes it and closes FS as well; the fields keep their references,
        /// so the next OpenFile call simply replaces them.
        /// </summary>
        private EWipeResult CloseFile()
        {
            try
            {
                if (BW != null)
                {
                    BW.Close();
                }

                return EWipeResult.Success;
            }
            catch (Exception ex)
            {
                FileWipe.LastErrorMessage = ex.Message;
                return EWipeResult.Error;
            }
        }

        /// <summary>
        /// Opening with FileMode.Truncate sets the file length to zero; the stream is closed again
        /// right away in the finally block, whether the open worked or failed.
        /// </summary>
        private EWipeResult TruncateFile()
        {
            FileStream fsTruncate = null;

            try
            {
                fsTruncate = new FileStream(_FileName, FileMode.Truncate, FileAccess.ReadWrite, FileShare.None);
                return EWipeResult.Success;
            }
            catch (Exception ex)
            {
                FileWipe.LastErrorMessage = ex.Message;
                return EWipeResult.FileTruncateError;
            }
            finally
            {
                if (fsTruncate != null)
                {
                    fsTruncate.Close();
                }
            }
        }

        /// <summary>
        /// The stored DateTime is turned into a long with ToBinary, which for an unspecified-kind
        /// value equals its ticks; 0 and 1 are then used as mode switches rather than as real
        /// dates.
        /// </summary>
        private EWipeResult SetFileMACTime(DateTime dtNewFileDateTime)
        {
            long iNewFileDateTime = dtNewFileDateTime.ToBinary();

            if (iNewFileDateTime == 0)
            {
                dtNewFileDateTime = new DateTime(2000, 1, 1, 0, 0, 0);
            }
            else if (iNewFileDateTime == 1)
            {
                Random rnd = new Random();
                // Random.Next excludes its upper bound, so the year runs from the minimum up to
                // one below the maximum, with hour 0 to 22, minute and second 0 to 58; for example
                // a year of 2005 plus 40 days gives 10 February 2005.
                dtNewFileDateTime = new DateTime(rnd.Next(_FileMACTimeRandomMin, _FileMACTimeRandomMax), 1, 1, rnd.Next(0, 23), rnd.Next(0, 59), rnd.Next(0, 59));
                dtNewFileDateTime = dtNewFileDateTime.AddDays(rnd.Next(0, 364));
            }

            try
            {
                // All three calls take the value as UTC, so a date built above with no kind is
                // written as that UTC moment; the first call that throws skips the rest.
                File.SetCreationTimeUtc(_FileName, dtNewFileDateTime);
                File.SetLastAccessTimeUtc(_FileName, dtNewFileDateTime);
                File.SetLastWriteTimeUtc(_FileName, dtNewFileDateTime);

                return EWipeResult.Success;
            }
            catch (Exception ex)
            {
                FileWipe.LastErrorMessage = ex.Message;
                return EWipeResult.FileSetDateTimeError;
            }
        }

        /// <summary>
        /// Builds a new name in the same folder and moves the file there. The folder and name are
        /// split with Fnc helpers and joined again by plain string concatenation.
        /// </summary>
        private EWipeResult RenameFile()
        {
            string sOldFileName = Fnc.GetFileName(_FileName);
            string sFilePath = Fnc.GetFilePath(_FileName, true);

            string sNewFileName = sOldFileName;

            // Up to five random names are tried. x is set back to 0 when a free name is found, so
            // a value of 5 after the loop means every try collided.
            int x = 0;
            for (; x < 5; x++)
            {
                sNewFileName = Fnc.GetRandomFileName(sOldFileName);
                if (!File.Exists(sFilePath + sNewFileName))
                {
                    x = 0;
                    break;
                }
            }

            // The fallback passes the last random name to Fnc.GetUniqueFileName, and its result is
            // used as the new name.
            if (x > 0)
            {
                sNewFileName = Fnc.GetUniqueFileName(sFilePath, sNewFileName, "", false);
            }

            try
            {
                File.Move(_FileName, sFilePath + sNewFileName);
                // Updated only after the move succeeds, so if File.Move fails, _FileName still
                // points at the file under its old name.
                _FileName = sFilePath + sNewFileName;
            }
            catch (Exception ex)
            {
                FileWipe.LastErrorMessage = ex.Message;
                return EWipeResult.FileRenameError;
            }

            return EWipeResult.Success;
        }

        private EWipeResult DeleteFile()
        {
            try
            {
                // A file that is already gone is treated as a successful delete.
                if (File.Exists(_FileName))
                {
                    File.Delete(_FileName);
                }

                return EWipeResult.Success;
            }
            catch (Exception ex)
            {
                FileWipe.LastErrorMessage = ex.Message;
                return EWipeResult.FileDeleteError;
            }
        }

        /// <summary>
        /// Writes the current buffer over the whole file once, from offset zero. Example with a
        /// 102400-byte buffer and a 250000-byte file: the last full-buffer start is 147600, so full
        /// blocks are written at 0 and 102400, the loop stops at 204800, and the remaining 45200
        /// bytes are taken from the start of the buffer.
        /// </summary>
        private EWipeResult Overwrite()
        {
            // Incremented before anything can fail, so a failed or aborted pass still counts in
            // the step number that later events would report.
            _CurrentWipeStep++;

            try
            {
                EWipeResult wrRes;

                if (_OpenFileOnEachStep)
                {
                    wrRes = OpenFile();
                    if (wrRes != EWipeResult.Success)
                    {
                        return wrRes;
                    }
                }

                // Each pass rewinds the shared stream, since the previous pass left the position
                // at the end of the file.
                BW.Seek(0, SeekOrigin.Begin);
                event_WipeProgress(FS.Position, WipeProgressEventArgs.EEventType.StartOfFile);

                int iBuffLen = _Buffer.Length;
                // Negative when the file is shorter than the buffer; the loop is then skipped and
                // the whole file is written as the final partial block, and an empty file gets no
                // bytes at all.
                long iLastFullBufferPos = (FS.Length - iBuffLen);
                long iByteCounter = 0;

                while (FS.Position <= iLastFullBufferPos)
                {
                    BW.Write(_Buffer);
                    // Flushing after every block pushes the data out of the writer as it goes, and
                    // it keeps the FS.Position read below in step with the bytes written.
                    BW.Flush();

                    iByteCounter += iBuffLen;
                    // Example with a 300000-byte step and a 102400-byte buffer: the counter
                    // reaches 307200 after the third block, an event is raised, and the counter
                    // starts again from zero.
                    if (iByteCounter >= _WipeProgressByteStep)
                    {
                        event_WipeProgress(FS.Position, WipeProgressEventArgs.EEventType.InFile);

                        iByteCounter = 0;
                    }

                    // Returns Aborted without writing the rest of the file; the finally block and
                    // Wipe's finally block close the stream.
                    if (_Abort)
                    {
                        BW.Flush();
                        return EWipeResult.Aborted;
                    }

                    // A random pass gets new bytes for each full block; the final partial block
                    // reuses the last fill.
                    if (_IsRandomBuffer)
                    {
                        FillBuffer();
                    }
                }

                // The last part of the file, shorter than the buffer.
                int iLastBufferLen = (int)(FS.Length - FS.Position);
                // The remainder is smaller than the buffer length, so the cast to int cannot
                // overflow.
                if (iLastBufferLen > 0)
                {
                    BW.Write(_Buffer, 0, iLastBufferLen);
                }

                BW.Flush();

                event_WipeProgress(FS.Position, WipeProgressEventArgs.EEventType.EndOfFile);

                return EWipeResult.Success;
            }
            catch (Exception ex)
            {
                // Any exception from opening, seeking, writing or flushing is reported as
                // FileWriteError, with its text kept in LastErrorMessage.
                FileWipe.LastErrorMessage = ex.Message;
                return EWipeResult.FileWriteError;
            }
            finally
            {
                // In per-step mode the file is closed here on every exit path, which includes
                // success, abort and failure.
                if (_OpenFileOnEachStep)
                {
                    CloseFile();
                }
            }
        }

        /// <summary>
        /// Uses the same date modes as SetFileMACTime, reading them from the shared _FileMACTime
        /// value and year bounds, then sets all three directory times as UTC.
        /// </summary>
        private EWipeResult SetDirectoryMACTime(string sPath, DateTime dtNewDirectoryDateTime)
        {
            long iNewDirectoryDateTime = dtNewDirectoryDateTime.ToBinary();

            if (iNewDirectoryDateTime == 0)
            {
                dtNewDirectoryDateTime = new DateTime(2000, 1, 1, 0, 0, 0);
            }
            else if (iNewDirectoryDateTime == 1)
            {
                Random rnd = new Random();
                dtNewDirectoryDateTime = new DateTime(rnd.Next(_FileMACTimeRandomMin, _FileMACTimeRandomMax), 1, 1, rnd.Next(0, 23), rnd.Next(0, 59), rnd.Next(0, 59));
                dtNewDirectoryDateTime = dtNewDirectoryDateTime.AddDays(rnd.Next(0, 364));
            }

            // The path goes through Fnc.RemovePathSlash before the Directory calls, and that
            // result is the form they receive.
            sPath = Fnc.RemovePathSlash(sPath);

            try
            {
                Directory.SetCreationTimeUtc(sPath, dtNewDirectoryDateTime);
                Directory.SetLastAccessTimeUtc(sPath, dtNewDirectoryDateTime);
                Directory.SetLastWriteTimeUtc(sPath, dtNewDirectoryDateTime);

                return EWipeResult.Success;
            }
            catch (Exception ex)
            {
                FileWipe.LastErrorMessage = ex.Message;
                return EWipeResult.DirectorySetDateTimeError;
            }
        }

        /// <summary>
        /// Renames the directory within its parent by the same steps as RenameFile; sNewPath starts
        /// out as the old path, so a caller that ignores the result still holds a usable path.
        /// </summary>
        private EWipeResult RenameDirectory(string sPath, out string sNewPath)
        {
            sPath = Fnc.RemovePathSlash(sPath);
            sNewPath = sPath;

            string sOldFileName = Fnc.GetFileName(sPath);
            string sFilePath = Fnc.GetFilePath(sPath, true);

            string sNewFileName = sOldFileName;

            // As in RenameFile, x returning to 0 marks that a free name was found, and 5 means
            // every try collided and the unique-name fallback is used.
            int x = 0;
            for (; x < 5; x++)
            {
                sNewFileName = Fnc.GetRandomFileName(sOldFileName);
                // The collision check uses File.Exists on the candidate path.
                if (!File.Exists(sFilePath + sNewFileName))
                {
                    x = 0;
                    break;
                }
            }

            if (x > 0)
            {
                sNewFileName = Fnc.GetUniqueFileName(sFilePath, sNewFileName, "", false);
            }

            try
            {
                // sNewPath is assigned before the move, so if Directory.Move throws, the out value
                // already holds the new path even though nothing was renamed.
                sNewPath = sFilePath + sNewFileName;
                System.IO.Directory.Move(sPath, sNewPath);
            }
            catch (Exception ex)
            {
                FileWipe.LastErrorMessage = ex.Message;
                return EWipeResult.DirectoryRenameError;
            }

            return EWipeResult.Success;
        }

        /// <summary>
        /// Applies the rename, re-date and delete flags to one directory in that order, stopping at
        /// the first error. Truncation has no meaning here and its flag is ignored.
        /// </summary>
        public EWipeResult RemoveDirectory(string sPath, EWipeAction waWipeAction)
        {
            sPath = Fnc.RemovePathSlash(sPath);
            
            if (!Directory.Exists(sPath))
            {
                return EWipeResult.DirectoryNotFound;
            }

            EWipeResult wrRes;

            try
            {
                // Setting Normal clears attributes such as read-only so that the rename and delete
                // below are not blocked by them.
                DirectoryInfo di = new DirectoryInfo(sPath);
                di.Attributes = FileAttributes.Normal;
            }
            catch (Exception ex)
            {
                FileWipe.LastErrorMessage = ex.Message;
                return EWipeResult.DirectorySetAttributeError;
            }

            if ((waWipeAction & EWipeAction.RenameFile) == EWipeAction.RenameFile)
            {
                string sNewPath = "";

                wrRes = RenameDirectory(sPath, out sNewPath);
                if (wrRes != EWipeResult.Success)
                {
                    return wrRes;
                }

                // Later steps must use the renamed path, since the old one no longer exists after
                // the move.
                sPath = sNewPath;
            }

            // Runs after the rename, so the new times land on the directory under its final name.
            if ((waWipeAction & EWipeAction.ChangeMACTime) == EWipeAction.ChangeMACTime)
            {
                wrRes = SetDirectoryMACTime(sPath, _FileMACTime);
                if (wrRes != EWipeResult.Success)
                {
                    return wrRes;
                }
            }

            if ((waWipeAction & EWipeAction.DeleteFile) == EWipeAction.DeleteFile)
            {
                try
                {
                    // Directory.Delete with only a path removes an empty directory and throws if
                    // anything is still inside, which is reported as DirectoryDeleteError; files
                    // inside must be wiped and deleted first.
                    Directory.Delete(sPath);
                    return EWipeResult.Success;
                }
                catch (Exception ex)
                {
                    FileWipe.LastErrorMessage = ex.Message;
                    return EWipeResult.DirectoryDeleteError;
                }
            }

            return EWipeResult.Success;
        }

        /// <summary>
        /// Lengths below 256 are raised to 256, and the array is reallocated only when the length
        /// really changes, so repeated fills at the same size reuse the same array.
        /// </summary>
        private void ResizeBuffer(int iNewBufferLength)
        {
            if (iNewBufferLength < MIN_BUFFER_LENGTH)
            {
                iNewBufferLength = MIN_BUFFER_LENGTH;
            }

            if (iNewBufferLength != _Buffer.Length)
            {
                Array.Resize(ref _Buffer, iNewBufferLength);
            }
        }

        /// <summary>
        /// Repeats the encoded bytes of sData across the whole buffer and marks it as non-random.
        /// </summary>
        private void FillBuffer(string sData)
        {
            if (string.IsNullOrEmpty(sData))
            {
                sData = DEF_WIPE_STRING;
            }

            // The byte count depends on the system's default encoding, so the buffer is sized from
            // the encoded byte length and not from the character count.
            byte[] bytez = Encoding.Default.GetBytes(sData);

            // Auto-fitting applies only to strings of two or more characters; a one-character
            // string uses the plain default length and fills the buffer with its bytes.
            if (_BufferAutoFitWipeString && sData.Length > 1)
            {
                decimal dCopies = (decimal)this.DefaultBufferLength / bytez.Length;
                // Rounds down to whole copies of the pattern. Example: a 3-byte pattern with the
                // default 102400 gives 34133.33 copies, so the buffer becomes 34133 × 3 = 102399
                // bytes.
                int iAutoSize = (int)Math.Abs(dCopies) * bytez.Length;
                // Adds whole copies until the 256-byte minimum is met. Example: a 100-byte pattern
                // with a 256-byte default gives 2 copies (200 bytes), so one more copy makes 300.
                while (iAutoSize < MIN_BUFFER_LENGTH)
                {
                    iAutoSize += bytez.Length;
                }

                ResizeBuffer(iAutoSize);
            }
            else
            {
                ResizeBuffer(_DefaultBufferLength);
            }

            _IsRandomBuffer = false;

            int x = 0;

            // The source index x wraps to 0 at the end of the encoded bytes, so the buffer holds
            // the pattern over and over from its start; with auto-fit on, the last copy ends
            // exactly at the buffer's end.
            for (int y = 0; y < _Buffer.Length; y++)
            {
                _Buffer[y] = bytez[x];

                x++;
                if (x >= bytez.Length)
                {
                    x = 0;
                }
            }
        }

        /// <summary>
        /// Resets the buffer to the default length and sets every byte to btData, which gives one
        /// constant byte for the whole pass.
        /// </summary>
        private void FillBuffer(byte btData)
        {
            ResizeBuffer(_DefaultBufferLength);
            _IsRandomBuffer = false;

            for (int x = 0; x < _Buffer.Length; x++)
            {
                _Buffer[x] = btData;
            }
        }

        /// <summary>
        /// Fills the buffer with random bytes and sets the random flag, which makes Overwrite call
        /// this again after each full block.
        /// </summary>
        private void FillBuffer()
        {
            ResizeBuffer(_DefaultBufferLength);
            _IsRandomBuffer = true;
            _RND.NextBytes(_Buffer);
        }
    }
}
