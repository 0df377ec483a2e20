// Stand-in for the IS380 card reader's ActiveX control (AxIS380OCX.AxIS380 and the IS380OCX types).
// It is not the maker's control and drives no device: the folder that IS380_DEVICES names holds one
// subfolder a device, and a card is put in a device's slot by writing the file `card` there (lines:
// track 1, track 2, track 3, smart card ATR, smart card data); `card.jpg` beside it is the picture the
// reader takes of the card. Each call that the device would act on prints one line on standard error.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using IS380OCX;

namespace IS380OCX
{
    public enum CoercivityType { Low_Coercivity, Hi_Coercivity, Auto_Coercivity }

    public enum ReadDirection { READ_BOTH, READ_FWD, READ_REV }

    public enum LEDColorType { LEDColor_Off, LEDColor_Red, LEDColor_Green }

    public struct MCPBusType
    {
        public string PropertyName;
        public int PropertyType;
        public int ResponseLen;
        public int ResultCode;
        public int ApplicationID;
        public int CommandID;
        public int PropertyID;
        public string InBuffer;
        public int InBufferLen;
        public string OutBuffer;
        public int OutBufferSize;
    }
}

namespace AxIS380OCX
{
    public class AxIS380 : Control, ISupportInitialize
    {
        readonly System.Windows.Forms.Timer poll = new System.Windows.Forms.Timer { Interval = 250 };
        readonly Dictionary<int, string> properties = new Dictionary<int, string>();
        readonly string[] binaryTracks = new string[3];
        string folder;          // the open device's folder, null while the port is closed
        string[] card;          // the card last read, null before the first read
        DateTime seen;          // write time of the card file last read or written
        ReadDirection readDirection;
        LEDColorType ledColor = LEDColorType.LEDColor_Green;
        short blinkRate, encodeTimeout = 10;
        bool autoEject, autoConsume, dataEvent;
        string pictureFileName = "";

        public event EventHandler CardDataChanged;
        public event EventHandler EncodeWaiting;

        public AxIS380()
        {
            poll.Tick += Poll;
        }

        /// <summary>
        /// In this stub OcxState is only stored and never read, whereas setting OcxState on AxHost
        /// hands the saved property state to the ActiveX control.
        /// </summary>
        public AxHost.State OcxState { get; set; }
        public CoercivityType Coercivity { get; set; } = CoercivityType.Hi_Coercivity;
        public ReadDirection MSRReadDirManual { get => readDirection; set => readDirection = Log("MSRReadDirManual", value); }
        public LEDColorType LEDColor { get => ledColor; set => ledColor = Log("LEDColor", value); }
        public short LEDBlinkRate { get => blinkRate; set => blinkRate = Log("LEDBlinkRate", value); }
        public short EncodeTimeout { get => encodeTimeout; set => encodeTimeout = Log("EncodeTimeout", value); }
        public bool AutoEjectEnable { get => autoEject; set => autoEject = Log("AutoEjectEnable", value); }
        public bool AutoConsume { get => autoConsume; set => autoConsume = Log("AutoConsume", value); }
        public bool CardDataChangedEventEnabled { get => dataEvent; set => dataEvent = Log("CardDataChangedEventEnabled", value); }
        public string PictureFileName { get => pictureFileName; set => pictureFileName = Log("PictureFileName", value); }
        public string DeviceName { get; set; } = "";
        public string DeviceModel { get; private set; } = "";
        public bool PictureAvailable { get; private set; }
        public int LastErrorNum { get; private set; }
        public string LastErrorString { get; private set; } = "";
        public string SmartCardATR => card == null ? "" : card[3];
        public string SmartCardData => card == null ? "" : card[4];

        static string Root => Environment.GetEnvironmentVariable("IS380_DEVICES") ?? "devices";

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, whereas on AxHost they bracket
        /// initialization and creating the ActiveX control can go ahead at EndInit.
        /// </summary>
        public void BeginInit() { }

        public void EndInit() { }

        /// <summary>The device names, from index 1 up, as the control hands them out.</summary>
        public object EnumerateMCPDevices()
        {
            string[] names = Directory.Exists(Root)
                ? Directory.GetDirectories(Root).Select(Path.GetFileName).OrderBy(n => n).ToArray()
                : new string[0];
            Array result = Array.CreateInstance(typeof(object), new[] { names.Length }, new[] { 1 });
            for (int i = 0; i < names.Length; i++)
                result.SetValue(names[i], i + 1);
            return result;
        }

        public bool PortOpen
        {
            get => folder != null;
            set
            {
                Log("PortOpen", value + " " + DeviceName);
                folder = null;
                poll.Enabled = false;
                if (!value)
                    return;
                string path = Path.Combine(Root, DeviceName ?? "");
                if (string.IsNullOrEmpty(DeviceName) || !Directory.Exists(path))
                {
                    Result(1, "Device not found: " + DeviceName);
                    return;
                }
                folder = path;
                string model = Slot("model");
                DeviceModel = File.Exists(model) ? File.ReadAllText(model).Trim() : "";
                seen = default(DateTime);
                poll.Enabled = true;
                Result(0, "");
            }
        }

        public string GetTrack(ref short track)
        {
            return card != null && track >= 1 && track <= 3 ? card[track - 1] : "";
        }

        public void EjectCard()
        {
            Log("EjectCard", DeviceName);
            if (folder == null)
                throw new InvalidOperationException("Port is not open.");
            if (!File.Exists(Slot("card")))
                throw new InvalidOperationException("No card in the slot.");
            File.Delete(Slot("ejected"));
            File.Move(Slot("card"), Slot("ejected"));
        }

        public short WriteMagStripe(string data)
        {
            Log("WriteMagStripe", data);
            return Write(SplitTracks(data), null);
        }

        public short WriteMagStripe123(string track1, string track2, string track3)
        {
            Log("WriteMagStripe123", track1 + " | " + track2 + " | " + track3);
            return Write(new[] { track1, track2, track3 }.Select(t => t.Length > 0 ? t : null).ToArray(), null);
        }

        public short SecureWriteMagStripe(string data, string compare)
        {
            Log("SecureWriteMagStripe", data + " if " + compare);
            return Write(SplitTracks(data), compare);
        }

        public short SaveSmartCardData(string imageFile, string data)
        {
            Log("SaveSmartCardData", imageFile + " " + data);
            if (folder == null || !File.Exists(Slot("card")))
                return Result(3, "No card in the slot.");
            if (!File.Exists(imageFile))
                return Result(6, "Image file not found: " + imageFile);
            string[] lines = ReadCard();
            lines[4] = data;
            Store(lines);
            File.Copy(imageFile, Slot("chip.jpg"), true);
            return Result(0, "");
        }

        public void InitMcpBus(ref MCPBusType bus)
        {
            bus = new MCPBusType();
        }

        public int IS380_MCPSet(ref MCPBusType bus)
        {
            return Mcp(ref bus, "IS380_MCPSet");
        }

        public int IS380_MCPCall(ref MCPBusType bus)
        {
            return Mcp(ref bus, "IS380_MCPCall");
        }

        int Mcp(ref MCPBusType bus, string call)
        {
            string input = bus.InBuffer ?? "";
            input = input.Substring(0, Math.Min(Math.Max(bus.InBufferLen, 0), input.Length));
            Log(call, "application " + bus.ApplicationID + " command " + bus.CommandID + " property "
                + bus.PropertyID + " in " + string.Join(" ", input.Select(c => ((int)c).ToString("X2"))));
            int track = input.Length > 0 ? input[0] : 0;
            short rc;
            if (bus.CommandID == 1)
            {
                properties[bus.PropertyID] = input;
                rc = Result(0, "");
            }
            else if (bus.CommandID == 255 && card != null && track >= 1 && track <= 3)
            {
                // The raw reply: track, count bound, length, the data from index 3, one closing byte.
                string data = card[track - 1];
                bus.OutBuffer = (char)track + "" + (char)(data.Length + 4) + (char)data.Length + data + '\0';
                bus.ResponseLen = bus.OutBuffer.Length;
                rc = Result(0, "");
            }
            else if (bus.CommandID == 255)
                rc = Result(3, "No card read for track " + track + ".");
            else if (bus.CommandID == 131 && bus.ApplicationID == 1)
            {
                Array.Clear(binaryTracks, 0, 3);
                rc = Result(0, "");
            }
            else if (bus.CommandID == 132 && track >= 1 && track <= 3 && input.Length >= 3)
            {
                binaryTracks[track - 1] = input.Substring(3);
                rc = Result(0, "");
            }
            else if (bus.CommandID == 131 && bus.ApplicationID == 130)
                rc = Write((string[])binaryTracks.Clone(), null);
            else
                rc = Result(5, "Unknown command " + bus.CommandID + " for application " + bus.ApplicationID + ".");
            bus.ResultCode = rc;
            return rc;
        }

        /// <summary>'%' opens track 1, ';' opens track 2 and then track 3, '?' closes each.</summary>
        static string[] SplitTracks(string data)
        {
            string[] tracks = new string[3];
            int open = -1;
            foreach (char c in data)
            {
                if (open < 0)
                {
                    if (c == '%')
                        open = 0;
                    else if (c == ';')
                        open = tracks[1] == null ? 1 : 2;
                    else
                        continue;
                    tracks[open] = "";
                }
                tracks[open] += c;
                if (c == '?')
                    open = -1;
            }
            return tracks;
        }

        /// <summary>
        /// Waits up to EncodeTimeout seconds for a card, then writes the tracks that are not null.
        /// </summary>
        short Write(string[] tracks, string compare)
        {
            if (folder == null)
                return Result(2, "Port is not open.");
            poll.Enabled = false;
            try
            {
                for (int second = 0; !File.Exists(Slot("card")); second++)
                {
                    if (second >= EncodeTimeout)
                        return Result(4, "Timed out waiting for a card.");
                    EncodeWaiting?.Invoke(this, EventArgs.Empty);
                    for (Stopwatch wait = Stopwatch.StartNew(); wait.ElapsedMilliseconds < 1000; Thread.Sleep(20))
                        Application.DoEvents();
                }
            }
            finally
            {
                poll.Enabled = folder != null;
            }
            string[] lines = ReadCard();
            if (compare != null && !lines.Take(3).Any(t => t.Contains(compare)))
                return Result(7, "The card does not hold the compare string.");
            for (int i = 0; i < 3; i++)
                if (tracks[i] != null)
                    lines[i] = tracks[i];
            Store(lines);
            if (AutoEjectEnable)
                EjectCard();
            return Result(0, "");
        }

        void Poll(object sender, EventArgs e)
        {
            if (!AutoConsume || !File.Exists(Slot("card")) || File.GetLastWriteTimeUtc(Slot("card")) == seen)
                return;
            seen = File.GetLastWriteTimeUtc(Slot("card"));
            card = ReadCard();
            Log("read", string.Join(" | ", card));
            PictureAvailable = File.Exists(Slot("card.jpg")) && PictureFileName.Length > 0;
            if (PictureAvailable)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(PictureFileName)));
                File.Copy(Slot("card.jpg"), PictureFileName, true);
            }
            if (CardDataChangedEventEnabled)
                CardDataChanged?.Invoke(this, EventArgs.Empty);
            if (AutoEjectEnable)
                EjectCard();
        }

        string[] ReadCard()
        {
            string[] lines = File.ReadAllLines(Slot("card"));
            Array.Resize(ref lines, 5);
            return lines.Select(l => l ?? "").ToArray();
        }

        void Store(string[] lines)
        {
            File.WriteAllLines(Slot("card"), lines);
            seen = File.GetLastWriteTimeUtc(Slot("card"));
        }

        string Slot(string file)
        {
            return Path.Combine(folder, file);
        }

        short Result(short code, string text)
        {
            LastErrorNum = code;
            LastErrorString = text;
            if (code != 0)
                Log("error", code + " " + text);
            return code;
        }

        static T Log<T>(string name, T value)
        {
            Console.Error.WriteLine("IS380 " + name + ": " + value);
            return value;
        }
    }
}
