/*
 * Asks for a user name, refuses a blank one and then closes as OK so the caller can read UserName.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MasterRoutine.Properties;
using SmartNet;

namespace MasterRoutine
{
    /// <summary>
    /// 用户登录
    /// The title shows the name given; a login needs a user name and closes with OK.
    /// </summary>
    public class LoginForm : FormBase
    {
        private Label labelUsername;
        private Label labelPassword;
        private TextBox textUsername;
        private TextBox textPassword;
        private Button buttonLogin;

        public LoginForm(string title)
        {
            InitializeComponent();
            Text = title;
        }

        /// <summary>
        /// 登录用户
        /// </summary>
        public string UserName => textUsername.Text;

        /// <summary>
        /// Same colouring as ApplicationSettingsForm: an opaque copy of the owner's colour, or
        /// green without an owner.
        /// </summary>
        private void LoginForm_Load(object sender, EventArgs e)
        {
            if (Owner != null)
            {
                BackColor = Color.FromArgb(255, Owner.BackColor);
                BackgroundImage = Owner.BackgroundImage;
            }
            else
            {
                BackColor = Color.FromArgb(48, 166, 106);
            }
        }

        private void ButtonLogin_Click(object sender, EventArgs e)
        {
            // Trim means a name of only spaces counts as empty; UserName itself returns the
            // untrimmed text, spaces included.
            if (textUsername.Text.Trim() == "")
            {
                MessageBoxTips.Show("请输入用户名！", "消 息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DebugHelper.WriteLine("用户登录:" + textUsername.Text.Trim());
            // Setting DialogResult on a form shown with ShowDialog closes it and returns OK to the
            // caller.
            DialogResult = DialogResult.OK;
        }

        private void InitializeComponent()
        {
            labelUsername = new Label();
            labelPassword = new Label();
            textUsername = new TextBox();
            textPassword = new TextBox();
            buttonLogin = new Button();
            SuspendLayout();
            labelUsername.Font = new Font("微软雅黑", 12F);
            labelUsername.Image = Resources.LoginForm_Username;
            labelUsername.ImageAlign = ContentAlignment.MiddleLeft;
            labelUsername.Location = new Point(10, 50);
            labelUsername.Size = new Size(70, 29);
            labelUsername.Text = "用户名";
            labelUsername.TextAlign = ContentAlignment.MiddleRight;
            labelPassword.Font = new Font("微软雅黑", 12F);
            labelPassword.Image = Resources.LoginForm_Password;
            labelPassword.ImageAlign = ContentAlignment.MiddleLeft;
            labelPassword.Location = new Point(10, 100);
            labelPassword.Size = new Size(70, 29);
            labelPassword.Text = "密码";
            labelPassword.TextAlign = ContentAlignment.MiddleRight;
            textUsername.Font = new Font("微软雅黑", 12F);
            textUsername.Location = new Point(80, 50);
            textUsername.Name = "textUsername";
            textUsername.Size = new Size(220, 29);
            textPassword.Font = new Font("微软雅黑", 12F);
            textPassword.Location = new Point(80, 100);
            textPassword.Name = "textPassword";
            textPassword.PasswordChar = '*';
            textPassword.Size = new Size(220, 29);
            buttonLogin.Font = new Font("微软雅黑", 12F);
            buttonLogin.Location = new Point(80, 150);
            buttonLogin.Name = "buttonLogin";
            buttonLogin.Size = new Size(220, 38);
            buttonLogin.Text = "登录";
            buttonLogin.Click += new EventHandler(ButtonLogin_Click);
            AcceptButton = buttonLogin;
            ClientSize = new Size(350, 220);
            Controls.Add(labelUsername);
            Controls.Add(labelPassword);
            Controls.Add(textUsername);
            Controls.Add(textPassword);
            Controls.Add(buttonLogin);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "LoginForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += new EventHandler(LoginForm_Load);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
