/*
 * Shows a startup window with two labels and a progress spinner. On load it replaces the labels'
 * designer texts with entries from the SyncManager's Texts table. It shrinks a label's font when
 * its rendered text is wider than the window, and recomputes the horizontal positions of both
 * labels and the spinner from the window width. Each timer tick moves label1 and assigns it
 * another text. The load, text and fitting methods catch errors twice: the inner catch shows a
 * message box and rethrows, and the outer catch hands the exception and local values to a QE
 * method and rethrows.
 */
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

    public class ProgressWindow : MetroForm
    {
        /// <summary>
        /// Source of the Texts table for both labels; set once in the constructor.
        /// </summary>
        private SyncManager startupInfo;
        private IContainer components;
        /// <summary>
        /// Created with the components container, so Dispose releases it; each Tick runs
        /// Timer_Tick.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private MetroStyleManager metroStyleManager1;
        private MetroStyleExtender metroStyleExtender1;
        private MetroLabel label1;
        private MetroLabel label2;
        private MetroProgressSpinner progressSpinner1;

        internal ProgressWindow(SyncManager startup)
        {
            this.startupInfo = startup;
            this.InitializeComponent();
        }

        /// <summary>
        /// Assigns both label texts from Texts at looked-up indices, then calls FitLabelsToWindow
        /// so the new texts are checked against the window width. The returned flag comes from a
        /// lookup, and QC_Load ignores it.
        /// </summary>
        private bool ApplyStartTexts()
        {
            Exception exception = null;
            try
            {
                try
                {
                    this.label2.Text = this.startupInfo.Texts[VD.A(48492)];
                    this.label1.Text = this.startupInfo.Texts[VD.A(48496)];
                    this.FitLabelsToWindow();
                }
                catch (Exception exception2)
                {
                    exception = exception2;
                    MessageBox.Show("Class#4 Method#1:\n" + EH.A(exception));
                    throw;
                }
                return (VD.A(48500) != 0);
            }
            catch (Exception exception1)
            {
                QE.E(exception1, this, exception);
                throw;
            }
        }

        /// <summary>
        /// Runs ApplyStartTexts first, because label2's position depends on its new text and font.
        /// Each control's X is the form width divided by a looked-up value, minus the control's
        /// width divided by another one; Y is kept.
        /// </summary>
        private void QC_Load(object sender, EventArgs e)
        {
            // Declared before the try so the outer catch can pass their last values to QE.G.
            Size size = default(Size);
            Point point = default(Point);
            Exception exception = null;
            try
            {
                try
                {
                    this.ApplyStartTexts();
                    MetroLabel kc = this.label1;
                    size = this.Size;
                    int width = size.Width / VD.A(48504);
                    size = this.label1.Size;
                    int num2 = width - (size.Width / VD.A(48508));
                    point = this.label1.Location;
                    kc.Location = new Point(num2, point.Y);
                    MetroLabel kd = this.label2;
                    size = this.Size;
                    double num = size.Width / VD.A(48512);
                    size = TextRenderer.MeasureText(this.label2.Text, this.label2.Font);
                    // label2 is placed by its rendered text width rather than its control size;
                    // the result is rounded with Math.Round to a looked-up number of digits, then
                    // cast to int.
                    int num4 = (int) Math.Round((double) (num - (((double) size.Width) / VD.atv(48516))), VD.A(48524));
                    point = this.label2.Location;
                    kd.Location = new Point(num4, point.Y);
                    MetroProgressSpinner ke = this.progressSpinner1;
                    size = this.Size;
                    int num6 = size.Width / VD.A(48528);
                    size = this.progressSpinner1.Size;
                    int num8 = num6 - (size.Width / VD.A(48532));
                    point = this.progressSpinner1.Location;
                    ke.Location = new Point(num8, point.Y);
                }
                catch (Exception exception2)
                {
                    exception = exception2;
                    MessageBox.Show("Class#4 Method#2:\n" + EH.A(exception));
                    throw;
                }
            }
            catch (Exception exception1)
            {
                QE.G(exception1, this, sender, e, size, point, exception);
                throw;
            }
        }

        /// <summary>
        /// Moves label1 using the width of its current rendered text, then sets its next text from
        /// Texts and refits both labels. The empty inner catch drops any exception without a
        /// message, so nothing from this body reaches the outer catch.
        /// </summary>
        private void Timer_Tick(object sender, EventArgs e)
        {
            int num7 = 0;
            Size size = default(Size);
            Point point = default(Point);
            try
            {
                try
                {
                    size = this.Size;
                    double num = size.Width / VD.A(48536);
                    size = TextRenderer.MeasureText(this.label1.Text, this.label1.Font);
                    num7 = (int) Math.Round((double) (num - (((double) size.Width) / VD.atv(48540))), VD.A(48548));
                    MetroLabel kc = this.label1;
                    int num8 = num7;
                    point = this.label1.Location;
                    kc.Location = new Point(num8, point.Y);
                    this.label1.Text = this.startupInfo.Texts[VD.A(48552)];
                    this.FitLabelsToWindow();
                }
                catch
                {
                }
            }
            catch (Exception exception1)
            {
                QE.G(exception1, this, sender, e, num7, size, point);
                throw;
            }
        }

        /// <summary>
        /// Compares each label's rendered text width with the full form width, border included, and
        /// sets a looked-up font size when the text is wider. It never sets a larger size back, so
        /// a reduced font stays for later, shorter texts.
        /// </summary>
        private bool FitLabelsToWindow()
        {
            Size size = default(Size);
            Exception exception = null;
            try
            {
                try
                {
                    size = TextRenderer.MeasureText(this.label1.Text, this.label1.Font);
                    int width = size.Width;
                    size = this.Size;
                    if (width > size.Width)
                    {
                        this.label1.FontSize = (MetroLabelSize)VD.A(48556);
                    }
                    size = TextRenderer.MeasureText(this.label2.Text, this.label2.Font);
                    int num2 = size.Width;
                    size = this.Size;
                    if (num2 > size.Width)
                    {
                        this.label2.FontSize = (MetroLabelSize)VD.A(48560);
                    }
                }
                catch (Exception exception2)
                {
                    exception = exception2;
                    MessageBox.Show("Class#4 Method#4:\n" + EH.A(exception));
                    throw;
                }
                return (VD.A(48564) != 0);
            }
            catch (Exception exception1)
            {
                QE.B(exception1, this, size, exception);
                throw;
            }
        }

        private void QC_Shown(object sender, EventArgs e)
        {
            try
            {
                MH.B(this, VD.A(48568) != 0);
            }
            catch (Exception exception)
            {
                QE.B(exception, this, sender, e);
                throw;
            }
        }

        /// <summary>
        /// Only when disposing is true does it release the components container, and with it the
        /// timer, style manager and style extender. base.Dispose then disposes the controls in
        /// Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    if (this.components != null)
                    {
                        IDisposable component = this.components;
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

        /// <summary>
        /// Builds the controls between BeginInit/EndInit and SuspendLayout/ResumeLayout, and takes
        /// numeric settings from lookups. The label texts set here are shown until QC_Load replaces
        /// them. Load is wired to QC_Load, and the QC_Shown handler is passed to ZP.A.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = null;
            try
            {
                this.components = new Container();
                resources = new ComponentResourceManager(typeof(ProgressWindow));
                this.timer1 = new System.Windows.Forms.Timer(this.components);
                this.metroStyleManager1 = new MetroStyleManager(this.components);
                this.metroStyleExtender1 = new MetroStyleExtender(this.components);
                this.label2 = new MetroLabel();
                this.label1 = new MetroLabel();
                this.progressSpinner1 = new MetroProgressSpinner();
                ((ISupportInitialize)this.metroStyleManager1).BeginInit();
                this.SuspendLayout();
                this.timer1.Enabled = VD.A(48572) != 0;
                this.timer1.Interval = VD.A(48576);
                this.timer1.Tick += new EventHandler(this.Timer_Tick);
                this.metroStyleManager1.Owner = this;
                this.metroStyleManager1.Style = (MetroColorStyle)VD.A(48580);
                this.metroStyleExtender1.Theme = (MetroThemeStyle)VD.A(48584);
                this.label2.AutoSize = VD.A(48588) != 0;
                this.label2.Location = new Point(VD.A(48592), VD.A(48596));
                this.label2.Name = "label2";
                this.label2.Size = new Size(VD.A(48600), VD.A(48604));
                this.label2.TabIndex = VD.A(48608);
                this.label2.Text = "JustSyncArmA wird gestartet";
                this.label2.TextAlign = (ContentAlignment)VD.A(48612);
                this.label1.AutoSize = VD.A(48616) != 0;
                this.label1.Location = new Point(VD.A(48620), VD.A(48624));
                this.label1.Name = "label1";
                this.label1.Size = new Size(VD.A(48628), VD.A(48632));
                this.label1.TabIndex = VD.A(48636);
                this.label1.Text = "Bitte warten";
                this.label1.TextAlign = (ContentAlignment)VD.A(48640);
                this.progressSpinner1.Location = new Point(VD.A(48644), VD.A(48648));
                this.progressSpinner1.Maximum = VD.A(48652);
                this.progressSpinner1.Name = "ProgressSpinner1";
                this.progressSpinner1.Size = new Size(VD.A(48656), VD.A(48660));
                this.progressSpinner1.Style = (MetroColorStyle)VD.A(48664);
                this.progressSpinner1.TabIndex = VD.A(48668);
                this.progressSpinner1.Theme = (MetroThemeStyle)VD.A(48672);
                this.progressSpinner1.UseSelectable = VD.A(48676) != 0;
                this.progressSpinner1.Value = VD.A(48680);
                this.AutoScaleDimensions = new SizeF(VD.atu(48684), VD.atu(48688));
                this.AutoScaleMode = (AutoScaleMode)VD.A(48692);
                this.ClientSize = new Size(VD.A(48696), VD.A(48700));
                this.Controls.Add(this.progressSpinner1);
                this.Controls.Add(this.label1);
                this.Controls.Add(this.label2);
                this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
                this.MaximizeBox = VD.A(48704) != 0;
                this.MinimizeBox = VD.A(48708) != 0;
                this.Name = "Form4";
                this.Resizable = VD.A(48712) != 0;
                this.ShadowType = (MetroFormShadowType)VD.A(48716);
                this.Style = (MetroColorStyle)VD.A(48720);
                this.Text = "Initialisierung";
                this.Load += new EventHandler(this.QC_Load);
                ZP.A(this, new EventHandler(this.QC_Shown));
                ((ISupportInitialize)this.metroStyleManager1).EndInit();
                this.ResumeLayout(VD.A(48724) != 0);
                this.PerformLayout();
            }
            catch (Exception exception)
            {
                QE.E(exception, this, resources);
                throw;
            }
        }
    }
}
