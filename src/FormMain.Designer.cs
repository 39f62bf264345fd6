namespace TextDataToPaperChart
{
    partial class FormMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblNvHWnd = new System.Windows.Forms.Label();
            this.tbxNvHWnd = new System.Windows.Forms.TextBox();
            this.toolTipNvHWnd = new System.Windows.Forms.ToolTip(this.components);
            this.btnExecPaperChart = new System.Windows.Forms.Button();
            this.btnSetNow = new System.Windows.Forms.Button();
            this.tbxMessage = new System.Windows.Forms.TextBox();
            this.cbxSelectSample = new System.Windows.Forms.ComboBox();
            this.cbxPpcMenuItem = new System.Windows.Forms.ComboBox();
            this.btnSendMessage = new System.Windows.Forms.Button();
            this.btnSendPpcMenu = new System.Windows.Forms.Button();
            this.tbxFraHWnd = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.tbxNvStatus = new System.Windows.Forms.TextBox();
            this.dtpEventTime = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.tbxUnixTime = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.grpBoxSendMessage = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.grpBoxSendMessage.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNvHWnd
            // 
            this.lblNvHWnd.AutoSize = true;
            this.lblNvHWnd.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.lblNvHWnd.Location = new System.Drawing.Point(13, 14);
            this.lblNvHWnd.Name = "lblNvHWnd";
            this.lblNvHWnd.Size = new System.Drawing.Size(211, 13);
            this.lblNvHWnd.TabIndex = 0;
            this.lblNvHWnd.Text = "paperChart (NV.exe) ウィンドウハンドル";
            this.toolTipNvHWnd.SetToolTip(this.lblNvHWnd, "ここをドラッグして NV.exe 上でドロップしてください");
            this.lblNvHWnd.MouseDown += new System.Windows.Forms.MouseEventHandler(this.lblNvHWnd_MouseDown);
            this.lblNvHWnd.MouseMove += new System.Windows.Forms.MouseEventHandler(this.lblNvHWnd_MouseMove);
            this.lblNvHWnd.MouseUp += new System.Windows.Forms.MouseEventHandler(this.lblNvHWnd_MouseUp);
            // 
            // tbxNvHWnd
            // 
            this.tbxNvHWnd.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxNvHWnd.Location = new System.Drawing.Point(234, 12);
            this.tbxNvHWnd.Name = "tbxNvHWnd";
            this.tbxNvHWnd.Size = new System.Drawing.Size(74, 20);
            this.tbxNvHWnd.TabIndex = 1;
            this.toolTipNvHWnd.SetToolTip(this.tbxNvHWnd, "dircnf.txt から /std_arg/ 引数を指定して起動します");
            // 
            // toolTipNvHWnd
            // 
            this.toolTipNvHWnd.AutomaticDelay = 250;
            this.toolTipNvHWnd.AutoPopDelay = 5000;
            this.toolTipNvHWnd.InitialDelay = 250;
            this.toolTipNvHWnd.ReshowDelay = 50;
            // 
            // btnExecPaperChart
            // 
            this.btnExecPaperChart.Location = new System.Drawing.Point(474, 14);
            this.btnExecPaperChart.Name = "btnExecPaperChart";
            this.btnExecPaperChart.Size = new System.Drawing.Size(166, 26);
            this.btnExecPaperChart.TabIndex = 4;
            this.btnExecPaperChart.Text = "paperChart 指定実行";
            this.toolTipNvHWnd.SetToolTip(this.btnExecPaperChart, "NV.exeが起動していない場合に使用します");
            this.btnExecPaperChart.UseVisualStyleBackColor = true;
            this.btnExecPaperChart.Click += new System.EventHandler(this.btnExecPaperChart_Click);
            // 
            // btnSetNow
            // 
            this.btnSetNow.Location = new System.Drawing.Point(461, 18);
            this.btnSetNow.Name = "btnSetNow";
            this.btnSetNow.Size = new System.Drawing.Size(160, 26);
            this.btnSetNow.TabIndex = 9;
            this.btnSetNow.Text = "時刻指定 (現在時刻)";
            this.toolTipNvHWnd.SetToolTip(this.btnSetNow, "現在時刻を設定します");
            this.btnSetNow.UseVisualStyleBackColor = true;
            this.btnSetNow.Click += new System.EventHandler(this.btnSetNow_Click);
            // 
            // tbxMessage
            // 
            this.tbxMessage.AcceptsReturn = true;
            this.tbxMessage.AcceptsTab = true;
            this.tbxMessage.Location = new System.Drawing.Point(16, 44);
            this.tbxMessage.Multiline = true;
            this.tbxMessage.Name = "tbxMessage";
            this.tbxMessage.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.tbxMessage.Size = new System.Drawing.Size(426, 170);
            this.tbxMessage.TabIndex = 12;
            this.toolTipNvHWnd.SetToolTip(this.tbxMessage, "paperChartへ送信するテキストデータを入力します．\\r\\npaperChartが作成する .txtファイルを参照してください");
            // 
            // cbxSelectSample
            // 
            this.cbxSelectSample.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxSelectSample.FormattingEnabled = true;
            this.cbxSelectSample.Location = new System.Drawing.Point(268, 20);
            this.cbxSelectSample.Name = "cbxSelectSample";
            this.cbxSelectSample.Size = new System.Drawing.Size(174, 20);
            this.cbxSelectSample.TabIndex = 20;
            this.toolTipNvHWnd.SetToolTip(this.cbxSelectSample, "paperChart に送るデータサンプルを選択します");
            this.cbxSelectSample.SelectedIndexChanged += new System.EventHandler(this.cbxSelectSample_SelectedIndexChanged);
            // 
            // cbxPpcMenuItem
            // 
            this.cbxPpcMenuItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPpcMenuItem.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.cbxPpcMenuItem.FormattingEnabled = true;
            this.cbxPpcMenuItem.Location = new System.Drawing.Point(19, 18);
            this.cbxPpcMenuItem.Name = "cbxPpcMenuItem";
            this.cbxPpcMenuItem.Size = new System.Drawing.Size(118, 21);
            this.cbxPpcMenuItem.TabIndex = 21;
            this.toolTipNvHWnd.SetToolTip(this.cbxPpcMenuItem, "paperChartの基本メニューを実行します");
            // 
            // btnSendMessage
            // 
            this.btnSendMessage.Location = new System.Drawing.Point(460, 167);
            this.btnSendMessage.Name = "btnSendMessage";
            this.btnSendMessage.Size = new System.Drawing.Size(157, 47);
            this.btnSendMessage.TabIndex = 17;
            this.btnSendMessage.Text = "SendMessage to NV.exe";
            this.toolTipNvHWnd.SetToolTip(this.btnSendMessage, "paperChart へ データ送信します");
            this.btnSendMessage.UseVisualStyleBackColor = true;
            this.btnSendMessage.Click += new System.EventHandler(this.btnSendMessage_Click);
            // 
            // btnSendPpcMenu
            // 
            this.btnSendPpcMenu.Location = new System.Drawing.Point(143, 18);
            this.btnSendPpcMenu.Name = "btnSendPpcMenu";
            this.btnSendPpcMenu.Size = new System.Drawing.Size(78, 21);
            this.btnSendPpcMenu.TabIndex = 22;
            this.btnSendPpcMenu.Text = "メニュー送信";
            this.toolTipNvHWnd.SetToolTip(this.btnSendPpcMenu, "指定されたメニューコマンドを paperChartに送信します");
            this.btnSendPpcMenu.UseVisualStyleBackColor = true;
            this.btnSendPpcMenu.Click += new System.EventHandler(this.btnSendPpcMenu_Click);
            // 
            // tbxFraHWnd
            // 
            this.tbxFraHWnd.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxFraHWnd.Location = new System.Drawing.Point(234, 38);
            this.tbxFraHWnd.Name = "tbxFraHWnd";
            this.tbxFraHWnd.Size = new System.Drawing.Size(74, 20);
            this.tbxFraHWnd.TabIndex = 2;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(82, 38);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(139, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "親フレーム ウィンドウハンドル";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(262, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "NV (Mutex)";
            // 
            // tbxNvStatus
            // 
            this.tbxNvStatus.Location = new System.Drawing.Point(332, 18);
            this.tbxNvStatus.Name = "tbxNvStatus";
            this.tbxNvStatus.ReadOnly = true;
            this.tbxNvStatus.Size = new System.Drawing.Size(288, 19);
            this.tbxNvStatus.TabIndex = 6;
            // 
            // dtpEventTime
            // 
            this.dtpEventTime.CustomFormat = "yyyy/MM/dd HH:mm:ss";
            this.dtpEventTime.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.dtpEventTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEventTime.Location = new System.Drawing.Point(462, 47);
            this.dtpEventTime.Name = "dtpEventTime";
            this.dtpEventTime.Size = new System.Drawing.Size(159, 20);
            this.dtpEventTime.TabIndex = 8;
            this.dtpEventTime.ValueChanged += new System.EventHandler(this.dtpEventTime_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(465, 82);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(57, 12);
            this.label3.TabIndex = 10;
            this.label3.Text = "Unix Time";
            // 
            // tbxUnixTime
            // 
            this.tbxUnixTime.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.tbxUnixTime.Location = new System.Drawing.Point(528, 78);
            this.tbxUnixTime.Name = "tbxUnixTime";
            this.tbxUnixTime.Size = new System.Drawing.Size(91, 20);
            this.tbxUnixTime.TabIndex = 11;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 12);
            this.label4.TabIndex = 16;
            this.label4.Text = "送信データ";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(191, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 12);
            this.label5.TabIndex = 19;
            this.label5.Text = "サンプル選択";
            // 
            // grpBoxSendMessage
            // 
            this.grpBoxSendMessage.Controls.Add(this.cbxSelectSample);
            this.grpBoxSendMessage.Controls.Add(this.label5);
            this.grpBoxSendMessage.Controls.Add(this.btnSendMessage);
            this.grpBoxSendMessage.Controls.Add(this.label4);
            this.grpBoxSendMessage.Controls.Add(this.tbxMessage);
            this.grpBoxSendMessage.Controls.Add(this.tbxUnixTime);
            this.grpBoxSendMessage.Controls.Add(this.label3);
            this.grpBoxSendMessage.Controls.Add(this.btnSetNow);
            this.grpBoxSendMessage.Controls.Add(this.dtpEventTime);
            this.grpBoxSendMessage.Location = new System.Drawing.Point(12, 149);
            this.grpBoxSendMessage.Name = "grpBoxSendMessage";
            this.grpBoxSendMessage.Size = new System.Drawing.Size(632, 236);
            this.grpBoxSendMessage.TabIndex = 23;
            this.grpBoxSendMessage.TabStop = false;
            this.grpBoxSendMessage.Text = "テキストデータ送信   (CopyDataStruct コンテンツ)";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSendPpcMenu);
            this.groupBox1.Controls.Add(this.cbxPpcMenuItem);
            this.groupBox1.Controls.Add(this.tbxNvStatus);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 76);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(632, 51);
            this.groupBox1.TabIndex = 24;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "paperChart メニュー送信";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(658, 401);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.grpBoxSendMessage);
            this.Controls.Add(this.btnExecPaperChart);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.tbxFraHWnd);
            this.Controls.Add(this.tbxNvHWnd);
            this.Controls.Add(this.lblNvHWnd);
            this.Name = "FormMain";
            this.Text = "paperChart テキストデータ 送信プログラムサンプル";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.grpBoxSendMessage.ResumeLayout(false);
            this.grpBoxSendMessage.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblNvHWnd;
        private System.Windows.Forms.TextBox tbxNvHWnd;
        private System.Windows.Forms.ToolTip toolTipNvHWnd;
        private System.Windows.Forms.TextBox tbxFraHWnd;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button btnExecPaperChart;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbxNvStatus;
        private System.Windows.Forms.DateTimePicker dtpEventTime;
        private System.Windows.Forms.Button btnSetNow;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbxUnixTime;
        private System.Windows.Forms.TextBox tbxMessage;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnSendMessage;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbxSelectSample;
        private System.Windows.Forms.ComboBox cbxPpcMenuItem;
        private System.Windows.Forms.Button btnSendPpcMenu;
        private System.Windows.Forms.GroupBox grpBoxSendMessage;
        private System.Windows.Forms.GroupBox groupBox1;
    }
}
