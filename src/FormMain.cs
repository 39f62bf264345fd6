/*
 * A Windows Forms tool that finds a target window and sends it text data and menu commands through
 * Win32 messages. The text target is held in hNvHwnd and the menu target in hNvFrame. Both are set
 * in one of three ways: a "hwnd=" command-line argument, dragging from the label onto a window, or
 * launching an executable and taking its main window and first child. Text is encoded as Shift_JIS
 * and sent with WM_COPYDATA to hNvHwnd, while menu IDs go as WM_COMMAND to hNvFrame. Each send is
 * refused with a message box while its handle is zero, and an idle handler repeatedly shows which
 * named mutexes exist.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace TextDataToPaperChart
{
    public partial class FormMain : Form
    {
        /// <summary>
        /// Standard Win32 message IDs and the full-access right passed to OpenMutex.
        /// </summary>
        private const int WM_COPYDATA = 74;
        private const int WM_COMMAND = 273;
        private const int MUTEX_ALL_ACCESS = 2031617;
        /// <summary>
        /// Bounds the whole launch wait, because the stopwatch starts before WaitForInputIdle and
        /// the polling loop checks the same elapsed time.
        /// </summary>
        private const int LAUNCH_WAIT_MS = 10000;
        /// <summary>
        /// OnIdle only tests whether these mutexes exist; each one found adds one word to the
        /// status text.
        /// </summary>
        private const string MUTEX_MONITORING = "metaChartIsMonitoring";
        private const string MUTEX_TOPMOSTWND = "metaChartHasTopmostWnd";
        private const string MUTEX_TERPUMP = "terpumpIsRunning";
        private const string MUTEX_OPENFILE = "openFileIsRunninng";
        private const string MUTEX_MANUATTR = "manuAttrIsRunninng";
        private const string MUTEX_QUICKDELIVERY = "quickDeliveryIsRunninng";

        /// <summary>
        /// UTC epoch shared by all the Unix-time conversions below.
        /// </summary>
        public static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        /// <summary>
        /// Field order must match the native layout (data tag, byte count, pointer), because the
        /// struct is marshalled by reference to SendMessage.
        /// </summary>
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public uint cbData;
            public IntPtr lpData;
        }

        /// <summary>
        /// Returning 0 from the callback stops the enumeration.
        /// </summary>
        private delegate int EnumChildProc(IntPtr hwnd, IntPtr lParam);

        /// <summary>
        /// The ref overload passes a pointer to the struct for WM_COPYDATA; the IntPtr overload
        /// below is used for WM_COMMAND.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern uint SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        [DllImport("user32.dll", EntryPoint = "SendMessage")]
        private static extern uint SendMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll", EntryPoint = "lstrlenA")]
        public static extern int lstrlenA(IntPtr str);

        [DllImport("user32.dll", EntryPoint = "WindowFromPoint")]
        public static extern IntPtr WindowFromPoint(Point pt);

        [DllImport("user32.dll", EntryPoint = "GetParent")]
        public static extern IntPtr GetParent(IntPtr hWnd);

        [DllImport("user32.dll", EntryPoint = "EnumChildWindows")]
        private static extern int EnumChildWindows(IntPtr hWnd, EnumChildProc lpEnumFunc, IntPtr lParam);

        [DllImport("kernel32.dll", EntryPoint = "OpenMutex")]
        public static extern IntPtr OpenMutex(int dwAccess, bool bInherit, string sName);

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle")]
        public static extern bool CloseHandle(IntPtr hHandle);

        /// <summary>
        /// Returns a UTC time, for example 86400 gives 1970-01-02 00:00:00 UTC.
        /// </summary>
        public static DateTime FromUnixTime(long unixTime)
        {
            return UnixEpoch.AddSeconds(unixTime);
        }

        /// <summary>
        /// long.Parse throws on empty or non-numeric text.
        /// </summary>
        public static DateTime FromUnixTime(string strTime)
        {
            long unixTime = long.Parse(strTime);
            return UnixEpoch.AddSeconds(unixTime);
        }

        /// <summary>
        /// Local and Unspecified kinds are treated as local time before subtraction, and the cast
        /// drops fractional seconds toward zero, so 1.9 s past the epoch gives 1.
        /// </summary>
        public static long GetUnixTime(DateTime dateTime)
        {
            dateTime = dateTime.ToUniversalTime();
            return (long)(dateTime - UnixEpoch).TotalSeconds;
        }

        /// <summary>
        /// hNvHwnd receives WM_COPYDATA text and hNvFrame receives WM_COMMAND menu IDs; each send
        /// checks its own handle for zero.
        /// </summary>
        private IntPtr hNvHwnd = IntPtr.Zero;
        private IntPtr hNvFrame = IntPtr.Zero;
        private IntPtr hMyHwnd = IntPtr.Zero;

        public FormMain()
        {
            InitializeComponent();
        }

        private void FormMain_Load(object sender, EventArgs e)
        {
            string[] args = Environment.GetCommandLineArgs();
            foreach (string arg in args)
            {
                // Only an argument that begins exactly with "hwnd=" counts, and its rest is read
                // as hex, so "hwnd=1A2B" gives 0x1A2B. Bad hex throws from Convert.ToInt32, and a
                // later matching argument overrides an earlier one.
                if (arg.IndexOf("hwnd=") == 0)
                {
                    hNvHwnd = (IntPtr)Convert.ToInt32(arg.Substring("hwnd=".Length), 16);
                    tbxNvHWnd.Text = hNvHwnd.ToString("X8");
                    // GetParent gives zero for a top-level window, which is shown as "(null)" and
                    // leaves menu sends refused.
                    hNvFrame = GetParent(hNvHwnd);
                    tbxFraHWnd.Text = hNvFrame == IntPtr.Zero ? "(null)" : hNvFrame.ToString("X8");
                }
            }

            hMyHwnd = this.Handle;
            // Application.Idle fires each time the message queue empties, so the mutex status is
            // refreshed repeatedly for the life of the form.
            Application.Idle += new EventHandler(OnIdle);

            dtpEventTime.Value = DateTime.Now;
            tbxUnixTime.Text = GetUnixTime(DateTime.Now).ToString();

            // "{0}" in a template is replaced by the Unix time when the sample is selected; the
            // first entry's empty text clears the message box.
            PpcComboItem[] samples = new PpcComboItem[]
            {
                new PpcComboItem("--- none ---", ""),
                new PpcComboItem("demographs", "/demographs/\r\n\tID==00001234\r\n\t漢字姓名==見本 花子\r\n\t性別==女\r\n\t生年月日==1990/01/02\r\n\t身長==155\r\n\t体重==48\r\n\tABO型==O\r\n\t術前病名1==慢性疲労症候群\r\n\t実施術名1==睡眠による疲労除去術\r\n"),
                new PpcComboItem("remarks (麻酔開始)", "/remarks/\r\n\t麻酔\r\n\t\t!\r\n\t\t()1b{0},\u0013麻酔が始まったよ\r\n"),
                new PpcComboItem("remarks (麻酔終了)", "/remarks/\r\n\t麻酔\r\n\t\t()1e{0},\u0011応答\u0012+\u0011呼吸\u0012++\u0011特記\u0012オシマイ\r\n"),
                new PpcComboItem("administrations (ﾌｪﾝﾀ)", "/administrations/\r\n\tﾌｪﾝﾀ,,,BPV,μg/hr,1\r\n\t\t(){0},2,*,100,2,B"),
                new PpcComboItem("administrations (ｴｽﾗｯｸｽ)", "/administrations/\r\n\tｴｽﾗｯｸｽ,,,BP,mg,1\r\n\t\t(){0},3,*,50,5,B"),
                new PpcComboItem("administrations (ｱﾙﾁﾊﾞ)", "/administrations/\r\n\tｱﾙﾁﾊﾞ,,,BP,μg/kg/min,0.01\r\n\t\t(){0},15,*,2000,20,P")
            };
            foreach (PpcComboItem sample in samples)
            {
                cbxSelectSample.Items.Add(sample);
            }

            // Each number is sent unchanged as the WM_COMMAND wParam by SendPpcMenuCommand.
            cbxPpcMenuItem.Items.Add(new PpcMenuItem("ﾓﾆﾀ開始(新規)", 32771));
            cbxPpcMenuItem.Items.Add(new PpcMenuItem("ﾓﾆﾀ再開(追記)", 32772));
            cbxPpcMenuItem.Items.Add(new PpcMenuItem("ﾓﾆﾀ停止(保存)", 32773));
            cbxPpcMenuItem.Items.Add(new PpcMenuItem("開く", 32774));
            cbxPpcMenuItem.Items.Add(new PpcMenuItem("上書き保存", 32775));
            cbxPpcMenuItem.Items.Add(new PpcMenuItem("終了", 57665));
        }

        private void lblNvHWnd_MouseDown(object sender, MouseEventArgs e)
        {
            // Capturing the mouse keeps MouseMove and MouseUp arriving at the label while the
            // pointer is over other windows, which is what lets the drag pick a foreign window.
            lblNvHWnd.Capture = true;
            Cursor.Current = Cursors.Hand;
        }

        private void lblNvHWnd_MouseMove(object sender, MouseEventArgs e)
        {
            if (!lblNvHWnd.Capture)
            {
                return;
            }
            // Tracks the window under the cursor live during the drag; the parent frame is
            // resolved only on release.
            hNvHwnd = WindowFromPoint(Cursor.Position);
            tbxNvHWnd.Text = hNvHwnd.ToString("X8");
        }

        private void lblNvHWnd_MouseUp(object sender, MouseEventArgs e)
        {
            // Ignores a release that did not follow a MouseDown on this label.
            if (!lblNvHWnd.Capture)
            {
                return;
            }
            lblNvHWnd.Capture = false;
            hNvHwnd = WindowFromPoint(Cursor.Position);
            tbxNvHWnd.Text = hNvHwnd.ToString("X8");
            hNvFrame = GetParent(hNvHwnd);
            tbxFraHWnd.Text = hNvFrame == IntPtr.Zero ? "(null)" : hNvFrame.ToString("X8");
        }

        private void OnIdle(object s, EventArgs e)
        {
            string status = "";
            IntPtr hMutex = IntPtr.Zero;

            // Each mutex is closed straight after opening, so only its existence is tested; a zero
            // result means it was not found.
            if ((hMutex = OpenMutex(MUTEX_ALL_ACCESS, false, MUTEX_MONITORING)) != IntPtr.Zero)
            {
                CloseHandle(hMutex);
                status = "MONITORING ";
            }
            if ((hMutex = OpenMutex(MUTEX_ALL_ACCESS, false, MUTEX_TERPUMP)) != IntPtr.Zero)
            {
                CloseHandle(hMutex);
                status += "TERPUMP ";
            }
            if ((hMutex = OpenMutex(MUTEX_ALL_ACCESS, false, MUTEX_OPENFILE)) != IntPtr.Zero)
            {
                CloseHandle(hMutex);
                status += "OPENFILE ";
            }
            if ((hMutex = OpenMutex(MUTEX_ALL_ACCESS, false, MUTEX_MANUATTR)) != IntPtr.Zero)
            {
                CloseHandle(hMutex);
                status += "MANUATTR ";
            }
            if ((hMutex = OpenMutex(MUTEX_ALL_ACCESS, false, MUTEX_TOPMOSTWND)) != IntPtr.Zero)
            {
                CloseHandle(hMutex);
                status += "TOPMOSTWND ";
            }
            if ((hMutex = OpenMutex(MUTEX_ALL_ACCESS, false, MUTEX_QUICKDELIVERY)) != IntPtr.Zero)
            {
                CloseHandle(hMutex);
                status += "QUICKDELIVERY ";
            }
            tbxNvStatus.Text = status;
        }

        private void btnExecPaperChart_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.FileName = "Nv.exe";
            dialog.InitialDirectory = "D:\\paperChart";
            dialog.Filter = "アプリケーション(*.exe)|*.exe|すべてのファイル(*.*)|*.*";
            dialog.FilterIndex = 1;
            dialog.Title = "実行するアプリケーションを選択してください";
            dialog.Multiselect = false;
            dialog.RestoreDirectory = true;
            dialog.CheckFileExists = true;
            dialog.CheckPathExists = true;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                Process process = new Process();
                process.StartInfo.FileName = dialog.FileName;
                process.StartInfo.Arguments = "";
                process.StartInfo.UseShellExecute = false;
                // Starts the chosen program with no arguments and without the shell.
                process.Start();
                // WaitForInputIdle returns once the new process waits for input, but
                // MainWindowHandle can still be zero; the loop polls until a window appears, the
                // process exits or ten seconds have passed, since this blocks the form.
                Stopwatch watch = Stopwatch.StartNew();
                process.WaitForInputIdle(LAUNCH_WAIT_MS);
                // If the process exits or shows no window in time, hNvFrame and hNvHwnd are left
                // zero and the sends refuse; enumerating from a zero handle would pick any
                // top-level window.
                while (process.MainWindowHandle == IntPtr.Zero && !process.HasExited && watch.ElapsedMilliseconds < LAUNCH_WAIT_MS)
                {
                    Thread.Sleep(100);
                    process.Refresh();
                }
                // Assigned even when zero, which clears the frame handle if no window appeared in
                // time.
                hNvFrame = process.MainWindowHandle;
                tbxFraHWnd.Text = hNvFrame.ToString("X8");
                if (hNvFrame != IntPtr.Zero)
                {
                    // GetChildHWnd stops at the first child, so hNvHwnd becomes the first
                    // enumerated child, or keeps its old value if the frame has none.
                    EnumChildWindows(hNvFrame, new EnumChildProc(GetChildHWnd), IntPtr.Zero);
                }
            }
        }

        private int GetChildHWnd(IntPtr hWnd, IntPtr lParam)
        {
            hNvHwnd = hWnd;
            tbxNvHWnd.Text = hWnd.ToString("X8");
            return 0;
        }

        /// <summary>
        /// Setting Value raises ValueChanged, which updates the Unix-time box.
        /// </summary>
        private void btnSetNow_Click(object sender, EventArgs e)
        {
            dtpEventTime.Value = DateTime.Now;
        }

        private void dtpEventTime_ValueChanged(object sender, EventArgs e)
        {
            tbxUnixTime.Text = GetUnixTime(dtpEventTime.Value).ToString();
        }

        /// <summary>
        /// Returns 1 when the command was sent and 0 when it was refused for a zero frame handle;
        /// the SendMessage result is not checked.
        /// </summary>
        private int SendPpcMenuCommand(int nCmd)
        {
            if (hNvFrame == IntPtr.Zero)
            {
                MessageBox.Show("NV.exe のハンドルを取得して実行してください", "NV.exeハンドル取得エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return 0;
            }
            SendMessage(hNvFrame, WM_COMMAND, (IntPtr)nCmd, IntPtr.Zero);
            return 1;
        }

        private void SendTextData(string strMsg)
        {
            // A trailing NUL byte is appended and counted in cbData, so "AB" becomes 2 bytes, a
            // 3-byte buffer and cbData 3.
            byte[] bytes = Encoding.GetEncoding("Shift_JIS").GetBytes(strMsg);
            int length = bytes.Length;
            IntPtr buffer = Marshal.AllocHGlobal(length + 1);
            Marshal.Copy(bytes, 0, buffer, length);
            Marshal.WriteByte(buffer, length, 0);

            COPYDATASTRUCT cds = new COPYDATASTRUCT();
            cds.dwData = (IntPtr)21;
            cds.cbData = (uint)(length + 1);
            cds.lpData = buffer;
            // SendMessage blocks until the receiver has handled WM_COPYDATA, which is why the
            // buffer can be freed immediately afterwards. This form's handle is passed as the
            // sender.
            SendMessage(hNvHwnd, WM_COPYDATA, this.Handle, ref cds);

            Marshal.FreeHGlobal(buffer);
        }

        private void btnSendMessage_Click(object sender, EventArgs e)
        {
            if (hNvHwnd == IntPtr.Zero)
            {
                MessageBox.Show("NV.exe のハンドルを取得して実行してください", "NV.exeハンドル取得エラー", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string message = tbxMessage.Text;
            if (message == "")
            {
                MessageBox.Show("送信用テキストを設定してください", "送信エラー", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }
            SendTextData(message);
        }

        private void cbxSelectSample_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The unchecked cast works because this combo box holds only PpcComboItem objects.
            PpcComboItem item = (PpcComboItem)((ComboBox)sender).SelectedItem;
            string template = item.Value;
            long unixTime;
            // Falls back to the current time when the Unix-time box is not a valid long.
            if (!long.TryParse(tbxUnixTime.Text, out unixTime))
            {
                unixTime = GetUnixTime(DateTime.Now);
            }
            // Formats only when "{0}" appears after position 0, so "()1b{0}," with 86400 becomes
            // "()1b86400,"; templates without it, including the empty one, are copied as they are.
            tbxMessage.Text = template.IndexOf("{0}") > 0 ? string.Format(template, unixTime) : template;
        }

        private void btnSendPpcMenu_Click(object sender, EventArgs e)
        {
            PpcMenuItem item = (PpcMenuItem)cbxPpcMenuItem.SelectedItem;
            // SelectedItem is null until a menu entry is chosen.
            if (item == null)
            {
                MessageBox.Show("送信するメニューを選択してください", "メニュー選択", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            SendPpcMenuCommand(item.Value);
        }
    }

    /// <summary>
    /// ToString supplies the combo box display text; Value holds the message template.
    /// </summary>
    public class PpcComboItem
    {
        public string Text { get;set; }
        public string Value { get; set; }
        public PpcComboItem(string text, string value) {
            Text = text;
            Value = value;
        }
        public override string ToString() { return Text; }
    }

    /// <summary>
    /// Value holds the WM_COMMAND ID and Text is shown in the combo box.
    /// </summary>
    public class PpcMenuItem
    {
        public string Text { get; set; }
        public int Value { get; set; }
        public PpcMenuItem(string text, int value)
        {
            Text = text;
            Value = value;
        }
        public override string ToString() { return Text; }
    }
}
