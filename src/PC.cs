namespace JustSyncArmA
{
    using MetroFramework;
    using MetroFramework.Components;
    using MetroFramework.Controls;
    using MetroFramework.Forms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class PC : MetroForm
    {
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (jo != null)
                    {
                        IDisposable component = jo;
                        component.Dispose();
                    }
                }
                base.Dispose(disposing);
            }
            catch (Exception exception)
            {
                QE.E(exception, this, disposing);
                throw;
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = null;
            try
            {
                this.jo = new Container();
                resources = new ComponentResourceManager(typeof(PC));
                this.jp = new TextBox();
                this.jq = new MetroStyleManager(this.jo);
                this.jr = new MetroStyleExtender(this.jo);
                this.jt = new MetroButton();
                this.ju = new MetroLabel();
                this.jv = new MetroLabel();
                this.js = new MetroButton();
                this.jw = new MetroComboBox();
                ((ISupportInitialize)this.jq).BeginInit();
                this.SuspendLayout();
                RR.A(this.jp, SR.A());
                this.jp.Location = new Point(VD.A(48252), VD.A(48256));
                this.jp.Name = "textBox1";
                this.jp.Size = new Size(VD.A(48260), VD.A(48264));
                this.jp.TabIndex = VD.A(48268);
                this.jq.Owner = this;
                this.jq.Style = (MetroColorStyle)VD.A(48272);
                this.jr.Theme = (MetroThemeStyle)VD.A(48276);
                this.jt.Location = new Point(VD.A(48280), VD.A(48284));
                this.jt.Name = "button1";
                this.jt.Size = new Size(VD.A(48288), VD.A(48292));
                this.jt.TabIndex = VD.A(48296);
                this.jt.Text = "Info";
                this.jt.UseSelectable = VD.A(48300) != 0;
                this.jt.Click += new EventHandler(this.A);
                this.ju.AutoSize = VD.A(48304) != 0;
                this.ju.Location = new Point(VD.A(48308), VD.A(48312));
                this.ju.Name = "label1";
                this.ju.Size = new Size(VD.A(48316), VD.A(48320));
                this.ju.TabIndex = VD.A(48324);
                this.ju.Text = "ACE-Profilname:";
                this.ju.TextAlign = (ContentAlignment)VD.A(48328);
                this.jv.AutoSize = VD.A(48332) != 0;
                this.jv.Location = new Point(VD.A(48336), VD.A(48340));
                this.jv.Name = "label2";
                this.jv.Size = new Size(VD.A(48344), VD.A(48348));
                this.jv.TabIndex = VD.A(48352);
                this.jv.Text = "oder wählen Sie ein vorhandenen\r\nArmA-Profilnamen als ACE-Profilnamen aus:";
                this.jv.TextAlign = (ContentAlignment)VD.A(48356);
                this.js.Location = new Point(VD.A(48360), VD.A(48364));
                this.js.Name = "button2";
                this.js.Size = new Size(VD.A(48368), VD.A(48372));
                this.js.TabIndex = VD.A(48376);
                this.js.Text = "OK";
                this.js.UseSelectable = VD.A(48380) != 0;
                this.js.Click += new EventHandler(this.B);
                RR.A(this.jw, SR.A());
                NT.A(this.jw, VD.A(48384));
                this.jw.FlatStyle = (FlatStyle)VD.A(48388);
                this.jw.FontSize = (MetroComboBoxSize)VD.A(48392);
                this.jw.FormattingEnabled = VD.A(48396) != 0;
                this.jw.IntegralHeight = VD.A(48400) != 0;
                this.jw.ItemHeight = VD.A(48404);
                this.jw.Location = new Point(VD.A(48408), VD.A(48412));
                this.jw.Name = "comboBox1";
                this.jw.Size = new Size(VD.A(48416), VD.A(48420));
                this.jw.TabIndex = VD.A(48424);
                this.jw.UseSelectable = VD.A(48428) != 0;
                this.AutoScaleDimensions = new SizeF(VD.atu(48432), VD.atu(48436));
                this.AutoScaleMode = (AutoScaleMode)VD.A(48440);
                this.ClientSize = new Size(VD.A(48444), VD.A(48448));
                this.Controls.Add(this.jw);
                this.Controls.Add(this.js);
                this.Controls.Add(this.jt);
                this.Controls.Add(this.jp);
                this.Controls.Add(this.ju);
                this.Controls.Add(this.jv);
                GT.A(this, VD.A(48452) != 0);
                this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
                this.MaximizeBox = VD.A(48456) != 0;
                this.Name = "Form3";
                this.Padding = new System.Windows.Forms.Padding(VD.A(48460), VD.A(48464), VD.A(48468), VD.A(48472));
                this.Resizable = VD.A(48476) != 0;
                this.ShadowType = (MetroFormShadowType)VD.A(48480);
                this.Style = (MetroColorStyle)VD.A(48484);
                this.Text = "ACE-Profilname";
                this.Load += new EventHandler(this.C);
                ZP.A(this, new EventHandler(PC.D));
                ((ISupportInitialize)this.jq).EndInit();
                this.ResumeLayout(VD.A(48488) != 0);
                this.PerformLayout();
            }
            catch (Exception exception)
            {
                QE.E(exception, this, resources);
                throw;
            }
        }

        private void SetProfileLabelText(string text)
        {
            try
            {
                this.ju.Text = text;
            }
            catch (Exception exception)
            {
                QE.E(exception, this, text);
                throw;
            }
        }

        private void SetInfoButtonText(string text)
        {
            try
            {
                this.jt.Text = text;
            }
            catch (Exception exception)
            {
                QE.E(exception, this, text);
                throw;
            }
        }

        private void SetHintFontSize(MetroLabelSize size)
        {
            try
            {
                this.jv.FontSize = size;
            }
            catch (Exception exception)
            {
                QE.E(exception, this, size);
                throw;
            }
        }
    }
}
