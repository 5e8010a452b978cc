using log4net;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SysFrame.Tools
{
    /// <summary>
    /// Desc : This form displays the splash screen while loading
    /// </summary>
    public class Splash : Form
    {
        #region Constructor 

        /// <summary>
        /// Desc : Constructor
        /// </summary>
        public Splash()
        {
            // CLASS_NAME is filled from a shared string helper before anything else so it is set
            // even if the form setup below throws.
            CLASS_NAME =SysFrame.StringProvider.ClassConstStr();
            try
            {
                FormBorderStyle = FormBorderStyle.None;
                // Starting at half opacity means the fade-in climbs from 0.5 to 1.0; at 0.02 per
                // 60 ms tick that takes about 25 ticks, roughly 1.5 seconds.
                Opacity = .5;
                // The border style and opacity are set before InitializeComponent, which assigns
                // the border style again, so the designer value is what remains.
                InitializeComponent();
                // The timer starts before the label text is set; this is fine because ticks are
                // only handled on the UI thread once the message loop runs.
                SetAndStartTimer();
                String YearName = DateTime.Now.Year.ToString();
                label1.Text= "All rights reserved, " + YearName + " © Prinovex Group";
            }
            catch(Exception ex)
            {
                
                // Any failure is only logged, so the splash may still be shown partly set up.
                m_objLogFile.Error(ex);
            }
        }
        #endregion


        #region Sets and starts Timer for Splash form duration
        /// <summary>
        /// Desc : Sets and starts Timer for Splash form duration
        /// </summary>
        private void SetAndStartTimer()
        {
            try
            {
                // 60 ms per tick; a full fade in and out from 0.5 takes about 75 ticks, near 4.5
                // seconds.
                m_objTimer.Interval = 60;
                this.m_objTimer.Tick += new EventHandler(t_Tick);
                m_objTimer.Start();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(ex);
            }
        }
        #endregion

        #region Event raise at certain interval
        /// <summary>
        /// Desc : Event raise at certain interval
        /// </summary>
        private void t_Tick(object sender, EventArgs e)
        {
            string FUNCTION_NAME = StringProvider.FunctionConstStr();
            try
            {
                if (this.fadeIn)
                {
                    // Opacity is compared with 1.00 rather than equality because repeated 0.02
                    // steps do not land exactly on the limit.
                    if (Opacity < 1.00)
                    {
                        Opacity = Opacity + 0.02;
                    }
                    else
                    {
                        // Switching both flags in the same tick makes the next tick begin the
                        // fade-out.
                        fadeIn = false;
                        fadeOut = true;
                    }
                }
                else if (this.fadeOut)
                {
                    // The fade-out runs from full opacity down past zero, about 50 ticks or 3
                    // seconds.
                    if (Opacity > 0.00)
                    {
                        Opacity = Opacity - 0.02;
                    }
                    else
                    {
                        fadeOut = false;
                    }
                }
                // Both flags false marks the end of the cycle; the timer is stopped before Close
                // so no further tick runs on a closing form.
                if (!this.fadeIn && !this.fadeOut)
                {
                    m_objTimer.Stop();
                    Close();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(ex);
            }
        }
        #endregion

        #region Disposes the resources being used
        /// <summary>
        /// Desc : Disposes the resources being used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only components is disposed here; the timer is created outside it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Desc : Initializes the controls of the splash form
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Splash));
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = SystemColors.ActiveCaptionText;
            this.label1.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.label1.ForeColor = SystemColors.Menu;
            this.label1.Location = new Point(47, 157);
            this.label1.Name = "label1";
            this.label1.Size = new Size(252, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "All rights reserved";
            // 
            // Splash
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = (Image)resources.GetObject("$this.BackgroundImage");
            this.BackgroundImageLayout = ImageLayout.None;
            this.ClientSize = new Size(349, 180);
            this.Controls.Add(this.label1);
            this.Font = new Font("Verdana", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.FormBorderStyle = FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Splash";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Splash";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion


        #region Private Variables

        /// <summary>
        /// Holds the component container for Splash component
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Holds the label's object reference for displaying copyright message
        /// </summary>
        private Label label1;
        /// <summary>
        /// Holds the label's object reference for Created by details
        /// </summary>
        private Label label2;
        /// <summary>
        /// Holds the name of module for this tool in which this page is placed
        /// </summary>
        internal string CLASS_NAME;
        /// <summary>
        /// Holds the timer object reference for Splash screen
        /// </summary>
        private Timer m_objTimer = new Timer();
        /// <summary>
        /// Holds the reference of log file
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("SysFrame.Tools.BaseForms.SysFormBase");

        /// <summary>
        /// Shows the splash screen being faded in
        /// </summary>
        private bool fadeIn = true;
        /// <summary>
        /// Shows the splash screen being faded out
        /// </summary>
        private bool fadeOut = false;

        #endregion
    }
}
