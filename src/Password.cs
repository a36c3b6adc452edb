/*
 * Shows a password prompt whose labels come from the SyncManager's text table, and checks the
 * typed password against the SyncManager's stored hash. On load, the texts are applied and then
 * measured so a label can switch font size. Each OK click hashes the input and then either closes
 * the form with success set or shows the error label, which the next edit hides. Closing the form
 * without success ends the whole process, and the form makes itself topmost whenever it loses
 * activation.
 */
using MetroFramework;
using MetroFramework.Components;
using MetroFramework.Controls;
using MetroFramework.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace A
{
    public class Password : MetroForm
    {
        internal Password(SyncManager conf)
        {
            this.conf = conf;
            this.success = false;
            this.InitializeComponent();
        }

        private bool checkPassword()
        {
            bool result;
            try
            {
                // The texts are set before labelOverflow runs because the measurement uses the
                // label text; this method returns false whenever it returns.
                this.Text = this.conf.Texts[82];
                this.label1.Text = this.conf.Texts[83];
                this.label2.Text = this.conf.Texts[84];
                bool flag = this.labelOverflow();
                result = false;
            }
            catch (Exception ex)
            {
                // Errors are shown with a class and method tag, then rethrown unchanged.
                System.Windows.Forms.MessageBox.Show("Class#6 Method#1:\n" + ex.Message);
                throw;
            }
            return result;
        }

        private bool labelOverflow()
        {
            bool result;
            try
            {
                Size size = TextRenderer.MeasureText(this.label1.Text, this.label1.Font);
                int height = size.Height;
                Point location = this.label2.Location;
                int y = location.Y;
                location = this.label1.Location;
                // Compares label1's measured text height with the vertical gap down to label2;
                // with the designer layout that gap is 107 − 31 = 76 pixels.
                if (height > y - location.Y)
                {
                    this.label1.FontSize = MetroLabelSize.Tall;
                }
                size = TextRenderer.MeasureText(this.label2.Text, this.label2.Font);
                int height2 = size.Height;
                size = base.Size;
                int height3 = size.Height;
                location = this.label2.Location;
                // label2 is checked against the space from its top to the bottom of the form,
                // measured with the outer Size height rather than ClientSize.
                if (height2 > height3 - location.Y)
                {
                    this.label2.FontSize = MetroLabelSize.Tall;
                }
                result = false;
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Class#6 Method#2:\n" + ex.Message);
                throw;
            }
            return result;
        }

        private void OK(object sender, EventArgs e)
        {
            try
            {
                // The input is hashed twice, characters 0–15 and 16–31 of that result are joined
                // (its first 32 characters), and that string is hashed once more and compared with
                // conf.PasswordHash.
                bool flag = this.conf.ComputeStringMD5(string.Concat(
                    this.conf.ComputeStringMD5(this.conf.ComputeStringMD5(this.textBox1.Text)).Substring(0, 16),
                    this.conf.ComputeStringMD5(this.conf.ComputeStringMD5(this.textBox1.Text)).Substring(16, 16))) == this.conf.PasswordHash;
                if (flag)
                {
                    // success must be set before Close, because the FormClosed handler reads it to
                    // decide whether to exit.
                    this.success = true;
                    this.Close();
                }
                else
                {
                    this.label2.Visible = true;
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Class#6 Method#3:\n" + ex.Message);
                throw;
            }
        }

        private void FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (!this.success)
                {
                    // Any close without a successful OK click terminates the process with exit
                    // code 0.
                    Environment.Exit(0);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Class#6 Method#5:\n" + ex.Message);
                throw;
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {
            // Editing the password hides a previous wrong-password message.
            if (this.label2.Visible)
            {
                this.label2.Visible = false;
            }
        }

        private void Password_Deactivate(object sender, EventArgs e)
        {
            // Losing activation pins the form above other windows so the prompt stays visible.
            this.TopMost = true;
        }

        private void Password_Load(object sender, EventArgs e)
        {
            this.checkPassword();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Password));
            this.metroStyleExtender1 = new MetroStyleExtender(this.components);
            this.metroStyleManager1 = new MetroStyleManager(this.components);
            this.textBox1 = new TextBox();
            this.ok = new MetroButton();
            this.label1 = new MetroLabel();
            this.label2 = new MetroLabel();
            ((ISupportInitialize)this.metroStyleManager1).BeginInit();
            this.SuspendLayout();
            this.metroStyleExtender1.Theme = MetroThemeStyle.Dark;
            this.metroStyleManager1.Owner = this;
            this.metroStyleManager1.Style = MetroColorStyle.Default;
            this.textBox1.Location = new Point(23, 63);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new Size(149, 22);
            this.textBox1.TabIndex = 0;
            this.textBox1.TextChanged += this.textBox1_TextChanged;
            this.ok.Location = new Point(88, 141);
            this.ok.Name = "ConfirmPassword";
            this.ok.Size = new Size(84, 23);
            this.ok.TabIndex = 1;
            this.ok.Text = "OK";
            this.ok.UseSelectable = true;
            this.ok.Click += this.OK;
            this.label1.AutoSize = true;
            this.label1.Location = new Point(23, 31);
            this.label1.Name = "label1";
            this.label1.Size = new Size(70, 19);
            this.label1.TabIndex = 2;
            this.label1.Text = "Passwort:";
            this.label2.AutoSize = true;
            this.label2.Location = new Point(23, 107);
            this.label2.Name = "label2";
            this.label2.Size = new Size(109, 19);
            this.label2.TabIndex = 3;
            this.label2.Text = "Falsches Passwort!";
            this.label2.Visible = false;
            base.AutoScaleDimensions = new SizeF(8f, 16f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(202, 193);
            base.Controls.Add(this.textBox1);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.ok);
            base.Controls.Add(this.label1);
            this.DisplayHeader = false;
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.Movable = false;
            this.Name = "Form6";
            base.Padding = new Padding(20, 30, 20, 20);
            base.Resizable = false;
            base.Style = MetroColorStyle.Default;
            this.Text = "Passworteingabe";
            base.FormClosed += this.FormClosed;
            this.Deactivate += this.Password_Deactivate;
            this.Load += this.Password_Load;
            ((ISupportInitialize)this.metroStyleManager1).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Supplies the localized texts, the hashing routine and the stored password hash.
        /// </summary>
        private SyncManager conf;

        /// <summary>
        /// Set only by a matching OK click and read by FormClosed.
        /// </summary>
        private bool success;

        private IContainer components;

        private MetroStyleExtender metroStyleExtender1;

        private MetroStyleManager metroStyleManager1;

        private MetroButton ok;

        private TextBox textBox1;

        private MetroLabel label1;

        private MetroLabel label2;
    }
}
