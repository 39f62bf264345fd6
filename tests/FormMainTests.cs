/*
 * Tests FormMain by reading and setting its private fields through reflection and by pressing its
 * buttons, with the NV.exe program as the receiving window. NV.exe prints its frame and view
 * handles first, then one line for each message it receives. ReadNv reads those lines to check
 * what the form sent. xunit makes a new instance for every test, so each test gets a freshly shown
 * form, and Dispose kills any NV.exe it started.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace TextDataToPaperChart.Tests
{
    // One class, so that xunit runs the tests one after another and no two forms run at once.
    public class FormMainTests : IDisposable
    {
        /// <summary>
        /// Resolved four directories above the test binaries' base directory, so the layout of the
        /// build output decides whether NV.exe is found.
        /// </summary>
        private static readonly string NvPath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/NV.exe"));
        private readonly FormMain form = new FormMain();
        private Process nv;
        private IntPtr nvFrame;
        private IntPtr nvView;

        public FormMainTests()
        {
            form.Show();
        }

        public void Dispose()
        {
            if (nv != null && !nv.HasExited)
            {
                nv.Kill();
            }
            form.Dispose();
        }

        /// <summary>
        /// A field name that FormMain lacks makes GetField return null, and the call then throws a
        /// NullReferenceException rather than a clear message.
        /// </summary>
        private T Get<T>(string name)
        {
            return (T)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private void Set(string name, object value)
        {
            typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, value);
        }

        // Started after the form is shown, so NV.exe's window lies above it.
        private void StartNv()
        {
            ProcessStartInfo info = new ProcessStartInfo(NvPath);
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            info.StandardOutputEncoding = Encoding.UTF8;
            nv = Process.Start(info);
            // The first line NV.exe prints must hold both handles as eight hex digits. For
            // example, frame=0001A2B4 parses as 107188.
            Match handles = Regex.Match(ReadNv(), "frame=(\\w{8}) view=(\\w{8})");
            nvFrame = (IntPtr)Convert.ToInt32(handles.Groups[1].Value, 16);
            nvView = (IntPtr)Convert.ToInt32(handles.Groups[2].Value, 16);
        }

        // A message that never arrives fails the test instead of hanging it.
        private string ReadNv()
        {
            // ReadLineAsync keeps the blocking read off the test thread, so Wait can give up after
            // 5000 ms.
            Task<string> line = nv.StandardOutput.ReadLineAsync();
            Assert.True(line.Wait(5000), "NV.exe printed nothing");
            return line.Result;
        }

        [Fact]
        public void PickerAndNowButtonSetUnixTime()
        {
            DateTime local = new DateTime(2024, 2, 29, 12, 34, 56, DateTimeKind.Local);
            TextBox unixTime = Get<TextBox>("tbxUnixTime");
            Get<DateTimePicker>("dtpEventTime").Value = local;
            // Setting the picker must update the Unix time box at once. Reading that text back
            // through FromUnixTime must return the same local time.
            Assert.Equal(new DateTimeOffset(local).ToUnixTimeSeconds().ToString(), unixTime.Text);
            Assert.Equal(local, FormMain.FromUnixTime(unixTime.Text).ToLocalTime());

            long before = FormMain.GetUnixTime(DateTime.Now);
            Get<Button>("btnSetNow").PerformClick();
            // The Now button's value is only known to lie between two clock readings taken around
            // the click.
            Assert.InRange(long.Parse(unixTime.Text), before, FormMain.GetUnixTime(DateTime.Now));
        }

        [Fact]
        public void UnixTimeDropsFractionsAndRejectsEmptyText()
        {
            // 12.9 seconds after the epoch gives 12, because the fraction is dropped rather than
            // rounded.
            Assert.Equal(12, FormMain.GetUnixTime(FormMain.UnixEpoch.AddSeconds(12.9)));
            Assert.Throws<FormatException>(() => FormMain.FromUnixTime(""));
        }

        [Fact]
        public void SampleFillsMessageWithUnixTime()
        {
            ComboBox samples = Get<ComboBox>("cbxSelectSample");
            TextBox unixTime = Get<TextBox>("tbxUnixTime");
            TextBox message = Get<TextBox>("tbxMessage");
            unixTime.Text = "1700000000";
            samples.SelectedIndex = samples.FindStringExact("remarks (麻酔開始)");
            // The sample text must carry the Unix time box's text inside its data line.
            Assert.Contains("\t\t()1b1700000000,\u0013麻酔が始まったよ", message.Text);

            samples.SelectedIndex = samples.FindStringExact("--- none ---");
            Assert.Equal("", message.Text);

            // Text that is not a number makes the sample fall back to the current time, so the
            // test checks a range.
            unixTime.Text = "now";
            long before = FormMain.GetUnixTime(DateTime.Now);
            samples.SelectedIndex = samples.FindStringExact("administrations (ﾌｪﾝﾀ)");
            long sent = long.Parse(Regex.Match(message.Text, "\\(\\)(\\d+),").Groups[1].Value);
            Assert.InRange(sent, before, FormMain.GetUnixTime(DateTime.Now));
        }

        [Fact]
        public void SendMessageCopiesShiftJisTextToView()
        {
            StartNv();
            Set("hNvHwnd", nvView);
            TextBox message = Get<TextBox>("tbxMessage");
            message.Text = "/administrations/\r\n\tﾌｪﾝﾀ,,,BPV,μg/hr,1\r\n\t\t()1700000000,2,*,100,2,B";
            Get<Button>("btnSendMessage").PerformClick();

            // The expected cbData is one more than the message's Shift_JIS byte count. A message
            // of 40 bytes must report cbData=41.
            int length = Encoding.GetEncoding("Shift_JIS").GetByteCount(message.Text);
            Assert.Equal("WM_COPYDATA dwData=21 cbData=" + (length + 1), ReadNv());
            // NV.exe prints the received text line by line, so each CRLF-separated line of the box
            // must come back in order.
            foreach (string line in message.Text.Split(new string[] { "\r\n" }, StringSplitOptions.None))
            {
                Assert.Equal(line, ReadNv());
            }
        }

        [Fact]
        public void MenuCommandReachesFrameAndStatusShowsMutex()
        {
            StartNv();
            Set("hNvFrame", nvFrame);
            ComboBox menu = Get<ComboBox>("cbxPpcMenuItem");
            TextBox status = Get<TextBox>("tbxNvStatus");

            menu.SelectedIndex = menu.FindStringExact("ﾓﾆﾀ開始(新規)");
            Get<Button>("btnSendPpcMenu").PerformClick();
            Assert.Equal("WM_COMMAND 32771", ReadNv());
            // The status box is only compared after an idle event has been raised, so the form's
            // idle work has run.
            Application.RaiseIdle(EventArgs.Empty);
            Assert.Equal("MONITORING ", status.Text);

            menu.SelectedIndex = menu.FindStringExact("ﾓﾆﾀ停止(保存)");
            Get<Button>("btnSendPpcMenu").PerformClick();
            Assert.Equal("WM_COMMAND 32773", ReadNv());
            Application.RaiseIdle(EventArgs.Empty);
            Assert.Equal("", status.Text);
        }

        [Fact]
        public void LaunchGivesUpWhenNoMainWindowAppears()
        {
            // Mono's MainWindowHandle stays zero, so to the form NV.exe never shows a main window.
            EventHandler fillDialog = null;
            // The file dialog opens modally inside the click, so only an idle handler can fill it.
            // The handler unhooks itself first so that it acts once.
            fillDialog = (s, e) =>
            {
                // The file name box has the focus when the dialog opens.
                Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
                if (dialog != form)
                {
                    Application.Idle -= fillDialog;
                    dialog.ActiveControl.Text = NvPath;
                    ((Button)dialog.AcceptButton).PerformClick();
                }
            };
            Application.Idle += fillDialog;
            // A form that waits for ever fails the test instead of hanging it: NV.exe is killed.
            using (new System.Threading.Timer(_ => Array.ForEach(Process.GetProcessesByName("NV"), p => p.Kill()), null, 30000, Timeout.Infinite))
            {
                Get<Button>("btnExecPaperChart").PerformClick();
            }
            // Storing the launched process lets Dispose kill it after the test.
            nv = Assert.Single(Process.GetProcessesByName("NV"));
            Assert.Equal("00000000", Get<TextBox>("tbxFraHWnd").Text);
            Assert.Equal(IntPtr.Zero, Get<IntPtr>("hNvHwnd"));
        }

        [Fact]
        public void DroppingLabelOnNvPicksViewAndFrame()
        {
            StartNv();
            // The screen point has to fall on NV.exe's view, which lies above the form.
            Cursor.Position = new Point(200, 150);
            Label label = Get<Label>("lblNvHWnd");
            MouseEventArgs press = new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0);
            // OnMouseDown and OnMouseUp are protected, so reflection presses and releases on the
            // label without moving a real mouse.
            MethodInfo onMouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
            MethodInfo onMouseUp = typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance);
            onMouseDown.Invoke(label, new object[] { press });
            onMouseUp.Invoke(label, new object[] { press });

            // The handles are expected as eight uppercase hex digits, as the X8 format gives.
            Assert.Equal(nvView.ToString("X8"), Get<TextBox>("tbxNvHWnd").Text);
            Assert.Equal(nvFrame.ToString("X8"), Get<TextBox>("tbxFraHWnd").Text);
        }
    }
}
