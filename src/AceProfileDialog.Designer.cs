namespace A
{
    using MetroFramework;
    using MetroFramework.Components;
    using MetroFramework.Controls;
    using MetroFramework.Forms;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class AceProfileDialog : MetroForm
    {
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        IDisposable component = components;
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
                this.components = new Container();
                resources = new ComponentResourceManager(typeof(AceProfileDialog));
                this.nameTextBox = new TextBox();
                this.styleManager = new MetroStyleManager(this.components);
                this.styleExtender = new MetroStyleExtender(this.components);
                this.infoButton = new MetroButton();
                this.nameLabel = new MetroLabel();
                this.titleLabel = new MetroLabel();
                this.okButton = new MetroButton();
                this.profileComboBox = new MetroComboBox();
                ((ISupportInitialize)this.styleManager).BeginInit();
                this.SuspendLayout();
                RR.A(this.nameTextBox, SR.A());
                this.nameTextBox.Location = new Point(VD.A(48252), VD.A(48256));
                this.nameTextBox.Name = "textBox1";
                this.nameTextBox.Size = new Size(VD.A(48260), VD.A(48264));
                this.nameTextBox.TabIndex = VD.A(48268);
                this.styleManager.Owner = this;
                this.styleManager.Style = (MetroColorStyle)VD.A(48272);
                this.styleExtender.Theme = (MetroThemeStyle)VD.A(48276);
                this.infoButton.Location = new Point(VD.A(48280), VD.A(48284));
                this.infoButton.Name = "button1";
                this.infoButton.Size = new Size(VD.A(48288), VD.A(48292));
                this.infoButton.TabIndex = VD.A(48296);
                this.infoButton.Text = "Info";
                this.infoButton.UseSelectable = VD.A(48300) != 0;
                this.infoButton.Click += new EventHandler(this.infoButton_Click);
                this.nameLabel.AutoSize = VD.A(48304) != 0;
                this.nameLabel.Location = new Point(VD.A(48308), VD.A(48312));
                this.nameLabel.Name = "label1";
                this.nameLabel.Size = new Size(VD.A(48316), VD.A(48320));
                this.nameLabel.TabIndex = VD.A(48324);
                this.nameLabel.Text = "ACE-Profilname:";
                this.nameLabel.TextAlign = (ContentAlignment)VD.A(48328);
                this.titleLabel.AutoSize = VD.A(48332) != 0;
                this.titleLabel.Location = new Point(VD.A(48336), VD.A(48340));
                this.titleLabel.Name = "label2";
                this.titleLabel.Size = new Size(VD.A(48344), VD.A(48348));
                this.titleLabel.TabIndex = VD.A(48352);
                this.titleLabel.Text = "oder wählen Sie ein vorhandenen\r\nArmA-Profilnamen als ACE-Profilnamen aus:";
                this.titleLabel.TextAlign = (ContentAlignment)VD.A(48356);
                this.okButton.Location = new Point(VD.A(48360), VD.A(48364));
                this.okButton.Name = "button2";
                this.okButton.Size = new Size(VD.A(48368), VD.A(48372));
                this.okButton.TabIndex = VD.A(48376);
                this.okButton.Text = "OK";
                this.okButton.UseSelectable = VD.A(48380) != 0;
                this.okButton.Click += new EventHandler(this.okButton_Click);
                RR.A(this.profileComboBox, SR.A());
                NT.A(this.profileComboBox, VD.A(48384));
                this.profileComboBox.FlatStyle = (FlatStyle)VD.A(48388);
                this.profileComboBox.FontSize = (MetroComboBoxSize)VD.A(48392);
                this.profileComboBox.FormattingEnabled = VD.A(48396) != 0;
                this.profileComboBox.IntegralHeight = VD.A(48400) != 0;
                this.profileComboBox.ItemHeight = VD.A(48404);
                this.profileComboBox.Location = new Point(VD.A(48408), VD.A(48412));
                this.profileComboBox.Name = "comboBox1";
                this.profileComboBox.Size = new Size(VD.A(48416), VD.A(48420));
                this.profileComboBox.TabIndex = VD.A(48424);
                this.profileComboBox.UseSelectable = VD.A(48428) != 0;
                this.AutoScaleDimensions = new SizeF(VD.atu(48432), VD.atu(48436));
                this.AutoScaleMode = (AutoScaleMode)VD.A(48440);
                this.ClientSize = new Size(VD.A(48444), VD.A(48448));
                this.Controls.Add(this.profileComboBox);
                this.Controls.Add(this.okButton);
                this.Controls.Add(this.infoButton);
                this.Controls.Add(this.nameTextBox);
                this.Controls.Add(this.nameLabel);
                this.Controls.Add(this.titleLabel);
                GT.A(this, VD.A(48452) != 0);
                this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
                this.MaximizeBox = VD.A(48456) != 0;
                this.Name = "Form3";
                this.Padding = new System.Windows.Forms.Padding(VD.A(48460), VD.A(48464), VD.A(48468), VD.A(48472));
                this.Resizable = VD.A(48476) != 0;
                this.ShadowType = (MetroFormShadowType)VD.A(48480);
                this.Style = (MetroColorStyle)VD.A(48484);
                this.Text = "ACE-Profilname";
                this.Load += new EventHandler(this.PC_Load);
                ZP.A(this, new EventHandler(this.PC_Shown));
                ((ISupportInitialize)this.styleManager).EndInit();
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
                this.nameLabel.Text = text;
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
                this.infoButton.Text = text;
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
                this.titleLabel.FontSize = size;
            }
            catch (Exception exception)
            {
                QE.E(exception, this, size);
                throw;
            }
        }
    }
}
