using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CCWin;
using CCWin.SkinControl;

namespace WelsaTor
{
    /// <summary>
    /// The main window: the list of numbers, and the buttons that open the program's windows.
    /// </summary>
    public class MainFr : CCSkinMain
    {
        /// <summary>The numbers in the list, which PhoneLocationForm reads from its owner.</summary>
        public List<string> PhoneNums = new List<string>();

        private ListBox numberList;
        private SkinButton importButton;
        private SkinButton inputButton;
        private SkinButton locationButton;
        private SkinButton configButton;
        private SkinButton aboutButton;
        private SkinButton feedbackButton;

        public MainFr()
        {
            InitializeComponent();
            AppConfig.AppState.Main = this;
        }

        /// <summary>
        /// Tells the user, in a pop-up that a click closes, that the function needs registration.
        /// </summary>
        public static void ShowAlert()
        {
            PopWindow pop = new PopWindow();
            Label message = new Label();
            message.Dock = DockStyle.Fill;
            message.TextAlign = ContentAlignment.MiddleCenter;
            message.Text = "软件未注册，此功能注册后才能使用。\n请在“关于”中注册。";
            message.Click += delegate { pop.Close(); };
            pop.Controls.Add(message);
            pop.StartPosition = FormStartPosition.CenterScreen;
            pop.TopMost = true;
            pop.Show();
        }

        private void AddNumbers(IEnumerable<string> numbers)
        {
            foreach (string number in numbers)
            {
                PhoneNums.Add(number);
                numberList.Items.Add(number);
            }
        }

        private void importButton_Click(object sender, EventArgs e)
        {
            ImportForm form = new ImportForm();
            if (form.ShowDialog(this) == DialogResult.OK)
                AddNumbers(form.Results);
        }

        private void inputButton_Click(object sender, EventArgs e)
        {
            InputFr form = new InputFr();
            if (form.ShowDialog(this) == DialogResult.OK)
                AddNumbers(new string[] { form.InputTxt });
        }

        private void locationButton_Click(object sender, EventArgs e)
        {
            new PhoneLocationForm().ShowDialog(this);
        }

        private void configButton_Click(object sender, EventArgs e)
        {
            new ConfigFr().ShowDialog(this);
        }

        private void aboutButton_Click(object sender, EventArgs e)
        {
            new AboutFr().ShowDialog(this);
        }

        private void feedbackButton_Click(object sender, EventArgs e)
        {
            new PublicAdForm().ShowDialog(this);
        }

        private SkinButton NewButton(string name, string text, int top, EventHandler click)
        {
            SkinButton button = new SkinButton();
            button.BackColor = Color.Transparent;
            button.ControlState = CCWin.SkinClass.ControlState.Normal;
            button.Location = new Point(232, top);
            button.Name = name;
            button.Size = new Size(100, 28);
            button.Text = text;
            button.UseVisualStyleBackColor = true;
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        private void InitializeComponent()
        {
            numberList = new ListBox();
            SuspendLayout();
            numberList.Location = new Point(10, 36);
            numberList.Name = "numberList";
            numberList.Size = new Size(210, 244);
            numberList.TabIndex = 0;
            Controls.Add(numberList);
            importButton = NewButton("importButton", "导入号码包", 36, importButton_Click);
            inputButton = NewButton("inputButton", "输入号码", 76, inputButton_Click);
            locationButton = NewButton("locationButton", "归属地", 116, locationButton_Click);
            configButton = NewButton("configButton", "号码规则", 156, configButton_Click);
            aboutButton = NewButton("aboutButton", "关于", 196, aboutButton_Click);
            feedbackButton = NewButton("feedbackButton", "联系客服", 236, feedbackButton_Click);
            ClientSize = new Size(344, 290);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "MainFr";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "WelsaTor";
            ResumeLayout(false);
        }
    }
}
