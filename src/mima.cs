/*
 * A fixed-size modal dialog for changing a password. Its labels switch to English unless
 * Form1.yuyan_cn is 1, and its OK button, which is also the Enter key, does all of the checking
 * and writing.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace dalrimex
{
    /// <summary>
    /// 修改密码：核对 int.tbd 第 Form1.yem_cn 行的原密码，再写入新密码。
    /// Changes the password of the page that opened the dialog: the old one is checked against line
    /// Form1.yem_cn of int.tbd and the new one is written there.
    /// </summary>
    public class mima : Form
    {
        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox textBox1;
        private TextBox textBox2;
        private Button button1;

        public mima()
        {
            InitializeComponent();
            if (Form1.yuyan_cn != 1)
            {
                this.Text = "Password";
                label1.Text = "Old password";
                label2.Text = "New password";
                button1.Text = "OK";
            }
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(20, 23);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "原密码";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(20, 58);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "新密码";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(20, 128);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0, 12);
            this.label3.TabIndex = 5;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(110, 20);
            this.textBox1.Name = "textBox1";
            this.textBox1.PasswordChar = '*';
            this.textBox1.Size = new System.Drawing.Size(150, 21);
            this.textBox1.TabIndex = 1;
            // 
            // textBox2
            // 
            this.textBox2.Location = new System.Drawing.Point(110, 55);
            this.textBox2.Name = "textBox2";
            this.textBox2.PasswordChar = '*';
            this.textBox2.Size = new System.Drawing.Size(150, 21);
            this.textBox2.TabIndex = 3;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(110, 90);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(100, 25);
            this.button1.TabIndex = 4;
            this.button1.Text = "确定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // mima
            // 
            this.AcceptButton = this.button1;
            this.ClientSize = new System.Drawing.Size(290, 155);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "mima";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "修改密码";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            string fPath = Application.StartupPath + "\\int.tbd";
            string[] ss = File.ReadAllLines(fPath, Encoding.Default);
            // The typed text is trimmed but the stored line is not, so a stored line with stray
            // spaces never matches.
            if (textBox1.Text.Trim() != ss[Form1.yem_cn])
            {
                if (Form1.yuyan_cn == 1)
                    label3.Text = "原密码错误";
                else
                    label3.Text = "Wrong old password";
                return;
            }
            // Every other line is kept as it was read, and an empty new password is stored as an
            // empty line.
            ss[Form1.yem_cn] = textBox2.Text.Trim();
            File.WriteAllLines(fPath, ss, Encoding.Default);
            // Closing with OK tells a ShowDialog caller that the file changed; a wrong old
            // password returns earlier and leaves the dialog open, with label3 in red saying why.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
