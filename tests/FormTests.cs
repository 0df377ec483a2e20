using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using AxIS380OCX;
using IS380OCX;
using Xunit;

namespace I380CSharpDemo
{
    /// <summary>
    /// Each test runs the main window as Program.Main creates it, on a UI thread of its own, with the
    /// reader stand-in pointed at a devices folder of two readers (R1, R2) that the test makes. The
    /// message boxes that the form shows are closed and their texts kept in <see cref="messages"/>.
    /// </summary>
    public class FormTests
    {
        /// <summary>
        /// Texts of the message boxes in the order they appeared; tests compare the whole list, so
        /// an extra box fails them.
        /// </summary>
        readonly List<string> messages = new List<string>();
        /// <summary>
        /// root is the test's temporary folder, slot is reader R1's folder, and fileToPick is the
        /// full path that AnswerDialogs types into the file dialog.
        /// </summary>
        string root, slot, fileToPick;
        /// <summary>
        /// Counts the timer ticks that found the file dialog open; it is not reset, so it serves
        /// one dialog in a test.
        /// </summary>
        int dialogTicks;
        /// <summary>
        /// Set on the UI thread inside Run and read by the helpers, which must therefore run on
        /// that thread too.
        /// </summary>
        I380CSharpDemo form;

        static FormTests()
        {
            // Exceptions thrown in event handlers then propagate to the caller instead of going to
            // Application.ThreadException, so they reach the catch in Run and fail the test; the
            // static constructor sets this before any window exists.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
        }

        void Run(Action body, string devices = "devices")
        {
            // A new folder for each run, named by a GUID, so runs do not share cards.
            root = Path.Combine(Path.GetTempPath(), "is380-" + Guid.NewGuid().ToString("N"));
            slot = Path.Combine(root, "devices", "R1");
            Directory.CreateDirectory(slot);
            Directory.CreateDirectory(Path.Combine(root, "devices", "R2"));
            File.WriteAllText(Path.Combine(slot, "model"), "Model One\n");
            Environment.SetEnvironmentVariable("IS380_DEVICES", Path.Combine(root, devices));
            Environment.CurrentDirectory = root;
            ExceptionDispatchInfo error = null;
            // The form is made, shown and driven on this one thread, because Windows Forms
            // controls must be used from the thread that created them.
            var thread = new Thread(() =>
            {
                try
                {
                    // Its ticks are also dispatched by the modal loops of message boxes and
                    // dialogs, which is how those get answered while a click is still running.
                    using (var closer = new System.Windows.Forms.Timer { Interval = 50 })
                    using (form = new I380CSharpDemo())
                    {
                        closer.Tick += AnswerDialogs;
                        closer.Start();
                        form.Show();
                        // The body runs on the UI thread, so no messages are pumped during it
                        // unless a modal loop or Until pumps them.
                        body();
                        // Skipped when the test has already closed, and so disposed, the form.
                        if (!form.IsDisposed)
                            form.Close();
                    }
                }
                catch (Exception e)
                {
                    // Captured rather than thrown here so it can be rethrown on the test thread
                    // with its original stack trace.
                    error = ExceptionDispatchInfo.Capture(e);
                }
            });
            // Windows Forms needs a single-threaded apartment on its UI thread.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            // The folder is deleted before any captured error is rethrown, so a failing test still
            // removes its files.
            Directory.Delete(root, true);
            error?.Throw();
        }

        void AnswerDialogs(object sender, EventArgs e)
        {
            // Copied to an array first, because closing a form changes Application.OpenForms
            // during the loop.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
            {
                // Relies on Mono's message box being a form of type MessageBoxForm that keeps its
                // text in the private field msgbox_text.
                if (open.GetType().Name == "MessageBoxForm")
                {
                    messages.Add((string)open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(open));
                    open.Close();
                }
                else if (open.GetType().Name == "DialogForm" && ++dialogTicks > 2)
                {
                    // The file dialog, once its view has settled: type the file name and click Open.
                    open.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileToPick;
                    // dialogTicks must pass 2, so the name is typed from the third tick that finds
                    // the dialog, about 100 ms after the first; clicking Open ends the dialog's
                    // loop and the Browse click returns.
                    open.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                }
            }
        }

        /// <summary>
        /// Searches nested controls as well; Single throws when the name matches no control or more
        /// than one, so a renamed control fails the test at once.
        /// </summary>
        T Find<T>(string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        /// <summary>
        /// The form's reader control, found by its designer name.
        /// </summary>
        AxIS380 Reader => Find<AxIS380>("axIS3801");

        string Text(string box) => Find<TextBox>(box).Text;

        void Type(string box, string text) => Find<TextBox>(box).Text = text;

        void Click(string button) => Find<Button>(button).PerformClick();

        /// <summary>Clicks a check box as a user does: it toggles and raises Click.</summary>
        void Check(string box) => typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(Find<CheckBox>(box), new object[] { EventArgs.Empty });

        /// <summary>
        /// A file in reader R1's folder, the device that the form names at start.
        /// </summary>
        string Slot(string file) => Path.Combine(slot, file);

        void Insert(params string[] lines) => File.WriteAllLines(Slot("card"), lines);

        string[] Card(string file = "card") => File.ReadAllLines(Slot(file));

        void TypeTracks(string track1, string track2, string track3)
        {
            Type("txtTrack1", track1);
            Type("txtTrack2", track2);
            Type("txtTrack3", track3);
        }

        /// <summary>Opens R1 with a card in the slot that stays there: no auto consume or eject.</summary>
        void OpenWithCardInSlot(params string[] card)
        {
            // The form starts with these boxes checked, as the card read tests rely on, so one
            // toggle turns auto consume and auto eject off and the poll leaves the card alone.
            Check("chkAutoConsume");
            Check("chkAutoEject");
            Click("btnOpenPort");
            Insert(card);
        }

        static void Until(Func<bool> done)
        {
            for (var clock = Stopwatch.StartNew(); !done(); Thread.Sleep(10))
            {
                Assert.True(clock.ElapsedMilliseconds < 5000, "timed out");
                Application.DoEvents();
            }
        }

        [Fact]
        public void Start_lists_the_devices_or_none_and_shows_the_reader_settings()
        {
            Run(() =>
            {
                Assert.Equal(new object[] { "R1", "R2" }, Find<ComboBox>("cboDeviceName").Items.Cast<object>());
                Assert.Equal("R1", Text("txtDeviceName"));
                // Each combo box index should equal the control's enum value, for example the
                // default Hi_Coercivity at index 1.
                Assert.Equal((int)Reader.Coercivity, Find<ComboBox>("cboCoer").SelectedIndex);
                Assert.Equal((int)Reader.MSRReadDirManual, Find<ComboBox>("cboMSRReadDir").SelectedIndex);
                Assert.Equal("LED_GRN", Find<ComboBox>("cboLEDColor").SelectedItem);
                Assert.Equal(Reader.LEDBlinkRate.ToString(), Text("txtBlinkRate"));
                Assert.Equal(Reader.EncodeTimeout.ToString(), Text("txtTimeOut"));
                Assert.Equal(Text("txtImgFileName"), Reader.PictureFileName);
            });
            // With no reader attached the window still opens, with no device named.
            Run(() =>
            {
                Assert.Empty(Find<ComboBox>("cboDeviceName").Items);
                Assert.Equal("", Text("txtDeviceName"));
            }, "none");
        }

        [Fact]
        public void Open_port_shows_the_model_and_a_second_click_closes_it()
        {
            Run(() =>
            {
                Click("btnOpenPort");
                Assert.Equal("Model One", Text("txtDeviceModel"));
                Assert.Equal("Close Port", Find<Button>("btnOpenPort").Text);
                // The same button closes the port while it is open.
                Click("btnOpenPort");
                Assert.False(Reader.PortOpen);
                Assert.Equal("Open Port", Find<Button>("btnOpenPort").Text);
            });
        }

        [Fact]
        public void Open_port_reports_an_unknown_or_empty_device_name()
        {
            Run(() =>
            {
                Type("txtDeviceName", "R9");
                Click("btnOpenPort");
                // The form should catch an empty name itself, so no second control error appears.
                Type("txtDeviceName", "");
                Click("btnOpenPort");
                Assert.Equal(new[] { "1 : Device not found: R9", "Please enter Device Name in Device Name box." }, messages);
                Assert.Equal("Open Port", Find<Button>("btnOpenPort").Text);
            });
        }

        [Fact]
        public void Card_read_fills_the_boxes_and_shows_the_picture_only_when_one_was_taken()
        {
            Run(() =>
            {
                // A 4 by 4 JPEG placed as the picture the reader takes, so its size can be checked
                // in the picture box.
                using (var picture = new Bitmap(4, 4))
                    picture.Save(Slot("card.jpg"), ImageFormat.Jpeg);
                Click("btnOpenPort");
                Insert("%B4111^DOE/JOHN^2512?", ";4111=2512?", ";99?", "3B 02 14 50");
                // With auto consume and auto eject on, the poll reads the card, copies the
                // picture, raises CardDataChanged and then moves the card to ejected, so the
                // ejected file means the form has the data.
                Until(() => File.Exists(Slot("ejected")));
                Assert.Equal(new[] { "%B4111^DOE/JOHN^2512?", ";4111=2512?", ";99?", "3B 02 14 50" },
                    new[] { Text("txtTrack1"), Text("txtTrack2"), Text("txtTrack3"), Text("txtSmartCardATR") });
                Assert.True(Find<PictureBox>("image1").Visible);
                Assert.Equal(new Size(4, 4), Find<PictureBox>("image1").Image.Size);

                File.Delete(Slot("card.jpg"));
                // A new card file arrives after the first was ejected; ejected already exists, so
                // the test waits on the track text instead.
                Insert("%SECOND?");
                Until(() => Text("txtTrack1") == "%SECOND?");
                // There is no card.jpg this time, so PictureAvailable is false and the form must
                // hide the picture.
                Assert.False(Find<PictureBox>("image1").Visible);
            });
        }

        [Fact]
        public void Binary_read_decodes_each_raw_track_up_to_its_end_sentinel_or_shows_a_failed_one_empty()
        {
            Run(() =>
            {
                Find<CheckBox>("chkBinaryRead").Checked = true;
                Click("btnOpenPort");
                // Before any card is read each raw call fails, and each track is shown empty.
                ((EventHandler)typeof(AxIS380).GetField("CardDataChanged", BindingFlags.NonPublic | BindingFlags.Instance)
                    .GetValue(Reader))(Reader, EventArgs.Empty);
                Assert.Equal("", Text("txtTrack1") + Text("txtTrack2") + Text("txtTrack3"));
                // The character after each end sentinel is the track's check character.
                Insert("%B4111^DOE/JOHN^2512?Q", ";4111=2512?8", ";0123456789?5");
                // For track 2 the raw reply is char 2, char 16 (length 12 plus 4), char 12, then
                // ";4111=2512?8" and a closing zero; the form must stop after "?" and drop the
                // "8".
                Until(() => File.Exists(Slot("ejected")));
                Assert.Equal("%B4111^DOE/JOHN^2512?", Text("txtTrack1"));
                Assert.Equal(";4111=2512?", Text("txtTrack2"));
                Assert.Equal(";0123456789?", Text("txtTrack3"));
            });
        }

        [Fact]
        public void Eject_card_takes_the_card_out_and_shows_the_control_error()
        {
            Run(() =>
            {
                OpenWithCardInSlot("%A?");
                Click("btnEjectCard");
                // EjectCard moves the card file to ejected with its lines unchanged.
                Assert.Equal(new[] { "%A?" }, Card("ejected"));
                Assert.False(File.Exists(Slot("card")));
                Click("btnEjectCard");
                Assert.Equal(new[] { "No card in the slot." }, messages);
            });
        }

        [Fact]
        public void Clear_empties_the_track_boxes_and_hides_the_picture()
        {
            Run(() =>
            {
                TypeTracks("%A?", ";2?", ";3?");
                Type("txtSmartCardATR", "3B");
                // Made visible by hand so the test can see Clear hide it.
                Find<PictureBox>("image1").Visible = true;
                Click("btnClear");
                Assert.Equal("", Text("txtTrack1") + Text("txtTrack2") + Text("txtTrack3") + Text("txtSmartCardATR"));
                Assert.False(Find<PictureBox>("image1").Visible);
            });
        }

        [Fact]
        public void Display_SC_data_shows_the_smart_card_data_of_the_card_read()
        {
            Run(() =>
            {
                Click("btnOpenPort");
                // The fifth line of the card file is the smart card data, which SmartCardData
                // gives once the poll has read the card.
                Insert("%A?", "", "", "3B", "chip data");
                Until(() => File.Exists(Slot("ejected")));
                Click("btnDisplaySC");
                Assert.Equal(new[] { "chip data" }, messages);
            });
        }

        [Fact]
        public void Save_SC_data_writes_the_data_and_the_image_or_asks_for_both()
        {
            Run(() =>
            {
                OpenWithCardInSlot("%A?", "", "", "3B", "old data");
                string image = Path.Combine(root, "face.jpg");
                File.WriteAllText(image, "face");
                Type("txtImgFileName", image);
                Type("txtSCToSave", "new data");
                Click("btnSaveSC");
                Assert.Equal("new data", Card()[4]);
                Assert.Equal("face", File.ReadAllText(Slot("chip.jpg")));
                // With the data box empty, the form should ask for both fields and call nothing.
                Type("txtSCToSave", "");
                Click("btnSaveSC");
                Assert.Equal(new[] { "Result code: 0 ", "Requires Card Data and file name of image." }, messages);
            });
        }

        [Fact]
        public void Encode_writes_the_typed_tracks_to_the_card_in_the_slot()
        {
            Run(() =>
            {
                OpenWithCardInSlot("%OLD?", ";1?", ";1?", "3B");
                TypeTracks("%NEW^ONE?", ";222?", ";333?");
                Click("btnEncode");
                // The ATR line is kept, and reading the card pads it to five lines, which gives
                // the final empty line.
                Assert.Equal(new[] { "%NEW^ONE?", ";222?", ";333?", "3B", "" }, Card());
                // The form shows the result code and the empty error text, "0 ".
                Assert.Equal(new[] { "0 " }, messages);
            });
        }

        [Fact]
        public void Encode_and_binary_encode_without_a_card_count_the_progress_bar_up_to_the_timeout()
        {
            Run(() =>
            {
                // A timeout of 2 keeps the test to about four seconds: two encodes, each waiting
                // two one-second steps.
                Type("txtTimeOut", "2");
                Click("btnSetTimeout");
                Click("btnOpenPort");
                var bar = Find<ProgressBar>("progressBar1");
                var counted = new List<int>();
                // Added after the form's own handler, so it runs after it and records the bar as
                // the form left it in each second.
                Reader.EncodeWaiting += (s, e) => counted.Add(bar.Value);
                TypeTracks("%A?", "", "");
                Click("btnEncode");
                Click("btnBinaryEncode");
                // Two events for each of the two encodes, with the bar going 1 and then 2 each
                // time; it is back at 0 afterwards.
                Assert.Equal(new[] { 1, 2, 1, 2 }, counted);
                Assert.Equal(0, bar.Value);
                Assert.Equal(new[] { "Encode Timeout: 2", "4 Timed out waiting for a card.", "4 Timed out waiting for a card." }, messages);
            });
        }

        [Fact]
        public void Encode_123_writes_each_typed_track_and_leaves_an_empty_one()
        {
            Run(() =>
            {
                OpenWithCardInSlot("%OLD?", ";OLD2?", ";OLD3?");
                // WriteMagStripe123 turns an empty box into null, so track 2 keeps its old text.
                TypeTracks("%ONE?", "", ";333?");
                Click("btnEncode123");
                // The card had three lines, and the write pads it to five.
                Assert.Equal(new[] { "%ONE?", ";OLD2?", ";333?", "", "" }, Card());
                Assert.Equal(new[] { "0 " }, messages);
            });
        }

        [Fact]
        public void Secure_encode_writes_when_the_card_holds_the_compare_string()
        {
            Run(() =>
            {
                // No compare text is typed, so the form's preset compare text must be found in a
                // track of this card.
                OpenWithCardInSlot("%OLD?", ";9227346=2512?");
                TypeTracks("%NEW?", ";9227346=3012?", "");
                Click("btnSecureEncode");
                Assert.Equal(new[] { "%NEW?", ";9227346=3012?", "", "", "" }, Card());
                Assert.Equal(new[] { "0 " }, messages);
            });
        }

        [Fact]
        public void Secure_encode_does_nothing_without_compare_text_and_reports_a_mismatch()
        {
            Run(() =>
            {
                OpenWithCardInSlot("%OLD?", ";1234?");
                TypeTracks("%NEW?", "", "");
                // With no compare text the form should call nothing and show nothing.
                Type("txtStringToCompare", "");
                Click("btnSecureEncode");
                Type("txtStringToCompare", ";9227346");
                Click("btnSecureEncode");
                Assert.Equal(new[] { "%OLD?", ";1234?" }, Card());
                Assert.Equal(new[] { "7 The card does not hold the compare string." }, messages);
            });
        }

        [Fact]
        public void Binary_encode_writes_each_track_raw_to_the_card()
        {
            Run(() =>
            {
                OpenWithCardInSlot("%OLD?", ";1?", ";1?");
                Find<CheckBox>("chkBinaryRead").Checked = true;
                TypeTracks("%BIN^ONE?", ";222?", ";333?");
                Click("btnBinaryEncode");
                Assert.Equal(new[] { "%BIN^ONE?", ";222?", ";333?", "", "" }, Card());
                // After a binary encode the form should uncheck Binary Read and, on success, show
                // no message.
                Assert.False(Find<CheckBox>("chkBinaryRead").Checked);
                Assert.Empty(messages);
            });
        }

        [Fact]
        public void Set_blink_rate_and_set_timeout_reach_the_control()
        {
            Run(() =>
            {
                Type("txtBlinkRate", "7");
                // Each set button should confirm its value in a message box.
                Click("btnSetBlinkRate");
                Type("txtTimeOut", "3");
                Click("btnSetTimeout");
                Assert.Equal(7, Reader.LEDBlinkRate);
                Assert.Equal(3, Reader.EncodeTimeout);
                Assert.Equal(new[] { "Blink Rate: 7", "Encode Timeout: 3" }, messages);
            });
        }

        [Fact]
        public void LED_colour_and_read_direction_are_set_when_validated()
        {
            Run(() =>
            {
                Find<ComboBox>("cboLEDColor").SelectedIndex = 1;
                Find<ComboBox>("cboMSRReadDir").SelectedIndex = 2;
                // Validation raises the combo boxes' Validating and Validated events, where the
                // form should pass the choices on; in enum order, index 1 is LEDColor_Red and
                // index 2 is READ_REV.
                form.ValidateChildren();
                Assert.Equal(LEDColorType.LEDColor_Red, Reader.LEDColor);
                Assert.Equal(ReadDirection.READ_REV, Reader.MSRReadDirManual);
            });
        }

        [Fact]
        public void Check_boxes_set_auto_eject_auto_consume_and_the_data_event()
        {
            Run(() =>
            {
                // Each box starts checked with its property on, so one toggle must turn all three
                // off.
                Check("chkAutoEject");
                Check("chkAutoConsume");
                Check("chkDataEvent");
                Assert.False(Reader.AutoEjectEnable || Reader.AutoConsume || Reader.CardDataChangedEventEnabled);
            });
        }

        [Fact]
        public void Picture_file_typed_or_browsed_goes_to_the_control_and_the_file_is_kept()
        {
            Run(() =>
            {
                // Both files lie outside the folder that the dialog shows, which holds no images.
                string pick = Directory.CreateDirectory(Path.Combine(root, "pick")).FullName;
                string typed = Path.Combine(pick, "typed.jpg");
                fileToPick = Path.Combine(pick, "browsed.jpg");
                File.WriteAllText(typed, "old");
                File.WriteAllText(fileToPick, "old");
                // Typing alone should reach the control, and the existing file keeps its content.
                Type("txtImgFileName", typed);
                Assert.Equal(typed, Reader.PictureFileName);
                Assert.Equal("old", File.ReadAllText(typed));
                // Mono's dialog opens in the folder it last showed, or on the desktop once that
                // folder is gone, and hangs if the desktop is missing.
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop, Environment.SpecialFolderOption.DoNotVerify));
                // The click blocks in the dialog's modal loop until AnswerDialogs types fileToPick
                // and clicks Open.
                Click("btnBrowse");
                Assert.Equal(fileToPick, Text("txtImgFileName"));
                Assert.Equal(fileToPick, Reader.PictureFileName);
                Assert.Equal("old", File.ReadAllText(fileToPick));
            });
        }

        [Fact]
        public void Closing_the_window_closes_the_port()
        {
            Run(() =>
            {
                Click("btnOpenPort");
                // Kept before Close, which disposes the form together with its controls.
                AxIS380 reader = Reader;
                form.Close();
                Assert.False(reader.PortOpen);
            });
        }

        [Fact]
        public void Helpers_turn_hex_into_text_and_bytes_into_chars_and_back()
        {
            Run(() =>
            {
                // The hex pairs 41, 42 and 3F are the codes of "A", "B" and "?".
                Assert.Equal("AB?", form.HexStringToASCII("41423F"));
                Assert.Equal('\u00E9', I380CSharpDemo.Chr(0xE9));
                // Asc undoes Chr for the code 0x3F.
                Assert.Equal(0x3F, form.Asc(I380CSharpDemo.Chr(0x3F)));
                // ToInt gives the number of a digit character.
                Assert.Equal(new[] { 0, 1 }, new[] { form.ToInt('0'), form.ToInt('1') });
            });
        }
    }
}
