/*
 * Exercises the setup tool's main window against a simulated reader whose USB device list and
 * 8-byte state are written to temporary files. Attach writes those files, and Start points
 * RFID_USB_DEVICES at the list, opens a fresh MainForm in this process and starts a timer that
 * closes every message box and records it as "caption|text". Settings are changed through the
 * named controls, and the tests compare the window or the rewritten state file with expected
 * values. Cases where the program ends, such as a refused connection or Exit Application, run
 * through ProgramRun in a separate process so the test run survives.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using RFID_SetupTools;
using Xunit;

namespace RFID_SetupTools.Tests
{
    /// <summary>
    /// xUnit builds a new instance for each test and calls Dispose after it, so fields never carry
    /// over from one test to another.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// The reader's line has a third tab-separated field, reader.state, which names the file
        /// Attach fills with the bytes in the same folder; the mouse line stops after the
        /// description.
        /// </summary>
        private const string Reader = "USB\\VID_0D3A&PID_0F10\\5&2A3B4C5D&0&2\tUSB Input Device\treader.state\n";
        private const string Mouse = "USB\\VID_046D&PID_C077\\5&1F2E3D4C&0&1\tUSB Input Device\n";
        private const string Connected = "Information|Successful: Connect to Caldanex RFID reader with USB HID Class.";
        private const string Refused = "Warning|Connect to Caldanex RFID Reader : Failed!!";

        /// <summary>
        /// Each message box closed by the answering timer, in order, as "caption|text".
        /// </summary>
        private readonly List<string> answered = new List<string>();
        /// <summary>
        /// Path of the state file for the current test, read back to check what a write stored.
        /// </summary>
        private string state;
        private MainForm form;
        private Timer answering;

        // Lists the attached devices (`devices`) with the reader's 8 bytes (`bytes`) in a folder of the test's own.
        private string Attach(string devices, string bytes)
        {
            // A random folder per call keeps the state files of different tests apart.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            state = Path.Combine(folder, "reader.state");
            File.WriteAllText(state, bytes);
            File.WriteAllText(Path.Combine(folder, "devices.txt"), devices);
            return Path.Combine(folder, "devices.txt");
        }

        private void Start(string devices)
        {
            Environment.SetEnvironmentVariable("RFID_USB_DEVICES", devices);
            // Stops the timer and hides the window from an earlier Start in the same test, so a
            // restart (as in the write test) leaves only one answering timer running.
            Dispose();
            answered.Clear();
            // The no-op noneOpen callback means boxes are only closed and recorded, with nothing
            // done while none is open.
            answering = ProgramRun.AnswerMessageBoxes(answered.Add, () => { });
            form = new MainForm();
            form.Show();
        }

        // The form stays open, hidden: closing it would end the test run (MainForm_FormClosed).
        public void Dispose()
        {
            answering?.Dispose();
            form?.Hide();
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches nested containers too; an unknown name throws because the result array is
            // empty.
            return (T)form.Controls.Find(name, true)[0];
        }

        private static void Pointer(Control control, string method)
        {
            // OnMouseEnter and OnMouseLeave are protected, so reflection raises the pointer events
            // without moving a real pointer.
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void Start_WithTheReader_ShowsItsFirmwareAndSettings()
        {
            // The trailing byte 0x52 shows as firmware "5.2", and bytes 0x5B and 0x5D come back as
            // the leading "[" and ending "]".
            Start(Attach(Reader, "46 2F 08 00 5B 5D 00 52"));

            // The only box expected is the connection notice, so none of the settings loaded from
            // these bytes raises a warning.
            Assert.Equal(new[] { Connected }, answered);
            Assert.Equal("Caldanex RFID Setup Tool - 1.5.1", form.Text);
            Assert.Equal("Device Firmware: 5.2", Find<Label>("lblDeviceFirmware").Text);
            Assert.False(Find<CheckBox>("chkEnabledUID_UltraLight").Checked);
            Assert.True(Find<RadioButton>("radioReadUID_S50").Checked);
            Assert.Equal("Enter", Find<ComboBox>("comboForceCR_S50").Text);
            Assert.Equal("Enter", Find<ComboBox>("comboForceCR_UltraLight").Text);
            Assert.Equal("8", Find<ComboBox>("comboDigitsLength_S50").Text);
            Assert.Equal("8", Find<ComboBox>("comboDigitsLength_UltraLight").Text);
            Assert.True(Find<CheckBox>("ckb_Leading_code").Checked);
            Assert.True(Find<CheckBox>("ckb_Ending_code").Checked);
            Assert.Equal("[", Find<TextBox>("tbx_leading_code").Text);
            Assert.Equal("]", Find<TextBox>("tbx_ending_code").Text);
        }

        [Theory]
        [InlineData("", "46 00 00 00 00 00 00 52")]   // nothing attached
        [InlineData(Reader, "47 00 00 00 00 00 00 52")] // byte 0 is not 'F'
        [InlineData(Reader, "46 00 00 00 00 00 00 1F")] // firmware below 0x20
        public void Start_WithNoReader_WarnsAndEnds(string devices, string bytes)
        {
            // A refused connection ends the program, so this runs in a child process and checks
            // that the only line it printed is the warning.
            Assert.Equal(new[] { Refused }, ProgramRun.Run(Attach(devices, bytes), "start"));
        }

        [Fact]
        public void WriteConfiguration_StoresTheSettingsInTheReader_AndTheNextStartShowsThem()
        {
            string devices = Attach(Reader, "46 01 00 00 00 00 00 52");
            Start(devices);
            Find<RadioButton>("radioReadUID_S50").Checked = true;
            // Index 9 is 12 digits, which the check below finds stored as 0x0C in the third byte.
            Find<ComboBox>("comboDigitsLength_S50").SelectedIndex = 9;   // 12 digits
            Find<ComboBox>("comboForceCR_UltraLight").SelectedIndex = 2; // TAB
            Find<CheckBox>("ckb_Leading_code").Checked = true;
            Find<TextBox>("tbx_leading_code").Text = "<";
            Find<CheckBox>("ckb_Ending_code").Checked = true;
            Find<TextBox>("tbx_ending_code").Text = ">";

            Find<Button>("btnWriteConfiguration").PerformClick();

            Assert.Equal(new[] { Connected, "Information|Write Configuration to Caldanex RFID Reader : Successful!!" }, answered);
            // Trim drops any line ending around the bytes; the fifth and sixth bytes hold '<'
            // (0x3C) and '>' (0x3E) from the text boxes.
            Assert.Equal("46 1F 0C 00 3C 3E 00 52", File.ReadAllText(state).Trim());

            // Restarting reads the state file again, so the following checks confirm that the
            // written bytes load back into the window.
            Start(devices);
            Assert.Equal("12", Find<ComboBox>("comboDigitsLength_UltraLight").Text);
            Assert.Equal("TAB", Find<ComboBox>("comboForceCR_S50").Text);
            Assert.Equal(">", Find<TextBox>("tbx_ending_code").Text);
        }

        [Fact]
        public void WriteConfiguration_WithALongLeadingCode_WarnsAndLeavesTheReader()
        {
            Start(Attach(Reader, "46 2E 0A 00 5B 5D 00 52"));
            Find<TextBox>("tbx_leading_code").Text = "[[";

            Find<Button>("btnWriteConfiguration").PerformClick();

            Assert.Equal(new[] { Connected, "Warning|Leading/Ending code setting error" }, answered);
            // A two-character leading code is refused before anything is written, so the state
            // bytes are unchanged.
            Assert.Equal("46 2E 0A 00 5B 5D 00 52", File.ReadAllText(state).Trim());
        }

        [Fact]
        public void LinkedSettings_FollowEachOther()
        {
            Start(Attach(Reader, "46 00 00 00 00 00 00 52"));
            ComboBox digitsS50 = Find<ComboBox>("comboDigitsLength_S50"), digitsUltraLight = Find<ComboBox>("comboDigitsLength_UltraLight");
            ComboBox endS50 = Find<ComboBox>("comboForceCR_S50"), endUltraLight = Find<ComboBox>("comboForceCR_UltraLight");
            CheckBox uidUltraLight = Find<CheckBox>("chkEnabledUID_UltraLight");

            // The S50 and Ultra-Light controls mirror each other in both directions, for digit
            // length and for the end key.
            digitsS50.SelectedIndex = 3;
            Assert.Equal(3, digitsUltraLight.SelectedIndex);
            digitsUltraLight.SelectedIndex = 5;
            Assert.Equal(5, digitsS50.SelectedIndex);
            endS50.SelectedIndex = 2;
            Assert.Equal(2, endUltraLight.SelectedIndex);
            endUltraLight.SelectedIndex = 1;
            Assert.Equal(1, endS50.SelectedIndex);

            // With these all-zero settings the Ultra-Light UID box starts checked; choosing block
            // reads on S50 clears it and disables the Ultra-Light controls until it is checked
            // again.
            Assert.True(uidUltraLight.Checked);
            Find<RadioButton>("radioReadUID_S50").Checked = true;
            Assert.True(digitsS50.Enabled);
            Find<RadioButton>("radioReadDataBlock_S50").Checked = true;
            Assert.False(digitsS50.Enabled);
            Assert.False(uidUltraLight.Checked);
            Assert.False(digitsUltraLight.Enabled);
            Assert.False(endUltraLight.Enabled);
            uidUltraLight.Checked = true;
            Assert.True(digitsUltraLight.Enabled);
            Assert.True(endUltraLight.Enabled);
        }

        [Fact]
        public void HelpTexts_ShowWhileThePointerIsOverAControl()
        {
            Start(Attach(Reader, "46 00 00 00 00 00 00 52"));
            var helps = new[]
            {
                new[] { "radioReadDataBlock_S50", "tbxS50Card", "Mifare S50 Card\r\nRead Block Data: " },
                new[] { "radioReadUID_S50", "tbxS50Card", "Mifare S50 Card\r\nRead UID only: " },
                new[] { "comboDigitsLength_S50", "tbxS50Card", "UID Data Length:\r\nIf setting to Free Digits" },
                new[] { "chkEnabledUID_UltraLight", "tbxUltraLightCard", "Mifare Ultra-Light\r\nRead UID only: " },
                new[] { "comboDigitsLength_UltraLight", "tbxUltraLightCard", "UID Data Length:\r\nIf setting to Free Digits" },
            };
            // Each entry pairs a hovered control with the help box it fills and the start of the
            // expected text; leaving the control empties the box again.
            foreach (string[] help in helps)
            {
                Control control = Find<Control>(help[0]);
                TextBox box = Find<TextBox>(help[1]);
                Pointer(control, "OnMouseEnter");
                Assert.StartsWith(help[2], box.Text);
                Pointer(control, "OnMouseLeave");
                Assert.Equal("", box.Text);
            }
        }

        [Fact]
        public void ReaderTest_TakesTheCardDataTheReaderTypes_AndClearTextEmptiesIt()
        {
            Start(Attach(Reader, "46 00 00 00 00 00 00 52"));
            TextBox input = Find<TextBox>("tbxTestingInput");

            // Tab index 2 is the test page, and selecting it must move the focus to the input box
            // so that typed keys arrive there.
            Find<TabControl>("tabControl1").SelectedIndex = 2;
            Assert.True(input.Focused);
            // The reader is a USB keyboard: it types the card's data into the window that has the focus.
            Process.Start("xdotool", "windowfocus --sync " + form.Handle + " type 04A1B2C3").WaitForExit();
            // Waits up to 100 rounds of 20 ms, about two seconds, pumping messages with DoEvents
            // so the queued key presses reach the text box.
            for (int wait = 0; wait < 100 && input.Text.Length < 8; wait++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.Equal("04A1B2C3", input.Text);

            Find<Button>("btnClearText").PerformClick();
            Assert.Equal("", input.Text);
            // Clearing must leave the focus in the input box so the next card is typed there.
            Assert.True(input.Focused);
        }

        [Fact]
        public void ExitApplication_EndsTheProgram()
        {
            // The child clicks Exit Application once the window is up and enabled, and the process
            // has to end with only the connection notice printed.
            Assert.Equal(new[] { Connected }, ProgramRun.Run(Attach(Reader, "46 00 00 00 00 00 00 52"), "exit"));
        }

        [Theory]
        [InlineData(0x26, false)]
        [InlineData(0x27, true)]
        public void LeadingAndEndingCodes_ShowFromFirmwareAbove38(int firmware, bool shown)
        {
            // The firmware value becomes the last byte as two hex digits; 0x26 is 38 and hides the
            // code controls, while 0x27 (39) shows them.
            Start(Attach(Reader, "46 00 00 00 00 00 00 " + firmware.ToString("X2")));
            foreach (string name in new[] { "ckb_Leading_code", "tbx_leading_code", "ckb_Ending_code", "tbx_ending_code" })
                Assert.Equal(shown, Find<Control>(name).Visible);
        }

        [Fact]
        public void Start_PassesOverUnrelatedUsbDevices_MoreThanTenOfThem()
        {
            // Eleven mouse lines come before the reader, so the device search has to read past
            // more than ten unrelated entries to connect.
            string devices = Attach(string.Concat(System.Linq.Enumerable.Repeat(Mouse, 11)) + Reader, "46 00 00 00 00 00 00 52");
            Assert.Equal(new[] { Connected }, ProgramRun.Run(devices, "exit"));
        }
    }
}
