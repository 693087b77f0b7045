using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    public partial class FrmCylaFenSetting
    {
        private void InitializeComponent()
        {
            T Put<T>(T control, Control parent, int x, int y, int width, string text = null) where T : Control
            {
                control.SetBounds(x, y, width, control.Height);
                if (text != null) control.Text = text;
                parent.Controls.Add(control);
                return control;
            }
            Tab1 = new UITabControl { Dock = DockStyle.Fill };
            TabOptions = new TabPage();
            TabFilters = new TabPage();
            Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });

            LblLogin = Put(new UILabel(), TabOptions, 10, 10, 300);
            LblUsername = Put(new UILabel(), TabOptions, 20, 40, 130);
            Username = Put(new UITextBox(), TabOptions, 150, 37, 220);
            LblPassword = Put(new UILabel(), TabOptions, 20, 70, 130);
            Password = Put(new UITextBox { PasswordChar = '*' }, TabOptions, 150, 67, 220);
            LblOptions = Put(new UILabel(), TabOptions, 10, 105, 300);
            IsSaveOnlyHasPhone = Put(new UICheckBox(), TabOptions, 20, 130, 400);
            LblInterval = Put(new UILabel(), TabOptions, 10, 165, 300);
            LblIntervalList = Put(new UILabel(), TabOptions, 20, 195, 130);
            IntervalListMin = Put(new UITextBox(), TabOptions, 150, 192, 50);
            uiLabel11 = Put(new UILabel(), TabOptions, 205, 195, 15, "-");
            IntervalListMax = Put(new UITextBox(), TabOptions, 220, 192, 50);
            LblSecond1 = Put(new UILabel(), TabOptions, 275, 195, 100);
            LblIntervalNextPage = Put(new UILabel(), TabOptions, 20, 225, 130);
            IntervalNextPageMin = Put(new UITextBox(), TabOptions, 150, 222, 50);
            uiLabel7 = Put(new UILabel(), TabOptions, 205, 225, 15, "-");
            IntervalNextPageMax = Put(new UITextBox(), TabOptions, 220, 222, 50);
            LblSecond2 = Put(new UILabel(), TabOptions, 275, 225, 100);
            LblIntervalDetail = Put(new UILabel(), TabOptions, 20, 255, 130);
            IntervalDetailMin = Put(new UITextBox(), TabOptions, 150, 252, 50);
            uiLabel1 = Put(new UILabel(), TabOptions, 205, 255, 15, "-");
            IntervalDetailMax = Put(new UITextBox(), TabOptions, 220, 252, 50);
            LblSecond3 = Put(new UILabel(), TabOptions, 275, 255, 100);
            BtnReset = Put(new UISymbolButton(), TabOptions, 20, 295, 160);

            LblPhoneFormat = Put(new UILabel(), TabFilters, 10, 13, 140, "Phone format");
            PhoneFormat = Put(new UIComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, TabFilters, 150, 10, 220);
            PhoneFormat.Items.AddRange(new object[] { "Digits only <>", "National <0>", "International <+33>", "International <0033>" });
            LblFilterPhoneInitial = Put(new UILabel(), TabFilters, 10, 43, 140, "Phone initials");
            FilterPhoneInitial = Put(new UITextBox(), TabFilters, 150, 40, 220);
            FilterPhoneInitialInfo = Put(new UILabel { Height = 80 }, TabFilters, 150, 68, 400);
            LblFilterUrls = Put(new UILabel(), TabFilters, 10, 155, 400);
            FilterUrls = Put(new UITextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, Height = 120 }, TabFilters, 10, 180, 540);

            Controls.Add(Tab1);
            Tab1.BringToFront();
            ClientSize = new System.Drawing.Size(600, 420);
            Load += FrmCylaFenSetting_Load;
            FormClosed += FrmCylaFenSetting_FormClosed;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            BtnReset.Click += BtnReset_Click;
            btnOK.Click += btnOK_Click;
        }
    }
}
