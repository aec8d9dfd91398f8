using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RFID_SetupTools;

namespace RFID_SetupTools.Tests
{
    // Runs the program as its own process, as Program starts it: MainForm_FormClosed ends the process.
    public static class ProgramRun
    {
        // The child process: the program's Main, its message boxes answered and printed as "caption|text";
        // with "exit", Exit Application is clicked once the main window is up.
        [STAThread]
        public static void Main(string[] args)
        {
            AnswerMessageBoxes(Console.WriteLine, () =>
            {
                MainForm form = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                // Clicks only once the main window is up and enabled. Until then each tick with no
                // box open tries again.
                if (args.Contains("exit") && form != null && form.Enabled && form.Visible)
                    ((Button)form.Controls.Find("btnExitApplication", true)[0]).PerformClick();
            });
            // The timer is started first, so it ticks inside the program's own message loop.
            typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);
        }

        // Runs the child with the USB devices listed in `devices`; returns the lines it printed once it has ended.
        public static List<string> Run(string devices, string action)
        {
            // Runs this test assembly, whose Main is ProgramRun.Main, with the action as its
            // argument.
            var start = new ProcessStartInfo("mono", "\"" + new Uri(typeof(ProgramRun).Assembly.CodeBase).LocalPath + "\" " + action)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            start.EnvironmentVariables["RFID_USB_DEVICES"] = devices;
            using (Process child = Process.Start(start))
            {
                // A program that never ends is killed after 60 s, so the test fails instead of
                // hanging.
                if (!child.WaitForExit(60000)) { child.Kill(); throw new TimeoutException("The program did not end."); }
                return child.StandardOutput.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }
        }

        // Closes each message box that is open, telling `answer` its caption and text; calls `noneOpen` when there is none.
        public static Timer AnswerMessageBoxes(Action<string> answer, Action noneOpen)
        {
            var timer = new Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                // The box's form type and its private text field are found by name through
                // reflection.
                List<Form> boxes = Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList();
                foreach (Form box in boxes)
                {
                    answer(box.Text + "|" + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
                // Called only on ticks that found no box.
                if (boxes.Count == 0) noneOpen();
            };
            timer.Start();
            return timer;
        }
    }
}
