namespace Obsalin
{
    partial class FrmImmobilienDerstandardAt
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
            this.PanelTop = new System.Windows.Forms.FlowLayoutPanel();
            this.BtnStart = new System.Windows.Forms.Button();
            this.BtnStop = new System.Windows.Forms.Button();
            this.BtnSettings = new System.Windows.Forms.Button();
            this.LblTargetLimit = new System.Windows.Forms.Label();
            this.TargetLimit = new System.Windows.Forms.NumericUpDown();
            this.PanelBottom = new System.Windows.Forms.Panel();
            this.Progres = new System.Windows.Forms.ProgressBar();
            this.LblStatus = new System.Windows.Forms.Label();
            this.SplitMain = new System.Windows.Forms.SplitContainer();
            this.Browser = new Obsalin.Browser();
            this.SplitResult = new System.Windows.Forms.SplitContainer();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.TxtLog = new System.Windows.Forms.TextBox();
            this.timerSaveSetting = new System.Windows.Forms.Timer(this.components);
            //
            // PanelTop
            //
            this.PanelTop.Controls.AddRange(new System.Windows.Forms.Control[] { this.BtnStart, this.BtnStop, this.BtnSettings, this.LblTargetLimit, this.TargetLimit });
            this.PanelTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.PanelTop.Height = 34;
            this.BtnStart.Text = "Start";
            this.BtnStart.Click += new System.EventHandler(this.BtnStart_Click);
            this.BtnStop.Text = "Stop";
            this.BtnStop.Click += new System.EventHandler(this.BtnStop_Click);
            this.BtnSettings.Text = "Settings";
            this.BtnSettings.Click += new System.EventHandler(this.BtnSettings_Click);
            this.LblTargetLimit.Text = "Target limit";
            this.LblTargetLimit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.TargetLimit.Maximum = 100000;
            //
            // PanelBottom
            //
            this.PanelBottom.Controls.Add(this.LblStatus);
            this.PanelBottom.Controls.Add(this.Progres);
            this.PanelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.PanelBottom.Height = 24;
            this.Progres.Dock = System.Windows.Forms.DockStyle.Left;
            this.Progres.Width = 300;
            this.LblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // SplitMain: the browser beside the results and the log
            //
            this.SplitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitMain.Panel1.Controls.Add(this.Browser);
            this.SplitMain.Panel2.Controls.Add(this.SplitResult);
            this.Browser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitResult.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.SplitResult.Panel1.Controls.Add(this.dataGridView);
            this.SplitResult.Panel2.Controls.Add(this.TxtLog);
            this.dataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView.ReadOnly = true;
            this.dataGridView.AllowUserToAddRows = false;
            this.TxtLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxtLog.Multiline = true;
            this.TxtLog.ReadOnly = true;
            this.TxtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            //
            // timerSaveSetting
            //
            this.timerSaveSetting.Interval = 60000;
            this.timerSaveSetting.Tick += new System.EventHandler(this.timerSaveSetting_Tick);
            //
            // FrmImmobilienDerstandardAt
            //
            this.ClientSize = new System.Drawing.Size(1100, 700);
            this.Controls.Add(this.SplitMain);
            this.Controls.Add(this.PanelBottom);
            this.Controls.Add(this.PanelTop);
            this.Text = ToolName;
            this.Load += new System.EventHandler(this.FrmImmobilienDerstandardAt_Load);
        }

        private System.Windows.Forms.FlowLayoutPanel PanelTop;
        private System.Windows.Forms.Button BtnStart;
        private System.Windows.Forms.Button BtnStop;
        private System.Windows.Forms.Button BtnSettings;
        private System.Windows.Forms.Label LblTargetLimit;
        private System.Windows.Forms.NumericUpDown TargetLimit;
        private System.Windows.Forms.Panel PanelBottom;
        private System.Windows.Forms.ProgressBar Progres;
        private System.Windows.Forms.Label LblStatus;
        private System.Windows.Forms.SplitContainer SplitMain;
        private Obsalin.Browser Browser;
        private System.Windows.Forms.SplitContainer SplitResult;
        private System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.TextBox TxtLog;
        private System.Windows.Forms.Timer timerSaveSetting;
    }
}
