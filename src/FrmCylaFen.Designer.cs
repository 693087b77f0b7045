using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    public partial class FrmCylaFen
    {
        private TextBox TxtKeyword;
        private NumericUpDown NumTargetLimit;
        private Button BtnStart;
        private Button BtnStop;
        private Button BtnSettings;
        private DataGridView GridResults;

        public FrmCylaFen(AppSession session)
        {
            Session = session;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            TxtKeyword = new TextBox { Width = 200 };
            NumTargetLimit = new NumericUpDown { Minimum = 1, Maximum = 100000, Value = Session.TargetLimit, Width = 70 };
            BtnStart = new Button { Text = "Start" };
            BtnStop = new Button { Text = "Stop" };
            BtnSettings = new Button { Text = "Settings" };
            GridResults = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
            var toolbar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34, Padding = new Padding(4) };
            toolbar.Controls.AddRange(new Control[] {
                new Label { Text = "Keyword", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, TxtKeyword,
                new Label { Text = "Target limit", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, NumTargetLimit,
                BtnStart, BtnStop, BtnSettings, LblWaiting });
            var split = new SplitContainer { Dock = DockStyle.Fill };
            split.Panel1.Controls.Add(Browser);
            split.Panel2.Controls.Add(GridResults);
            Controls.AddRange(new Control[] { split, LogList, toolbar });
            BtnStart.Click += async (s, e) => await Start(TxtKeyword.Text, (int)NumTargetLimit.Value);
            BtnStop.Click += (s, e) => StopScrape();
            BtnSettings.Click += (s, e) => new FrmCylaFenSetting(Session).ShowDialog(this);
            AcceptButton = BtnStart;
            ClientSize = new System.Drawing.Size(1000, 700);
            Text = "Obsalin";
            split.SplitterDistance = 450;
        }

        private void ShowResults()
        {
            GridResults.DataSource = Session.Results.ToList();
            GridResults.AutoResizeColumns();
        }
    }
}
