/*
 * A borderless, fixed-size dialog built entirely in code. It shows a header with a close button,
 * the product name from CoreConfig and the running assembly's version. Clicking the link hands off
 * to Settings.OpenUserManual.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Inteliska.Core;

namespace DentistApplication
{
    /// <summary>
    /// Product name, version and maker, with a link to the user manual.
    /// </summary>
    public class AboutUs : Form
    {
        private Panel pnlHeader;
        private Label lblFormName;
        private Button btnClose;
        private Panel pnlHeaderLine;
        private Label lblProduct;
        private Label lblVersion;
        private Label lblMaker;
        private LinkLabel lnkManual;

        public AboutUs()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            GrayEffectForm.HideAll();
        }

        private void lnkManual_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Settings.OpenUserManual();
        }

        /// <summary>
        /// pnlHeader comes after pnlHeaderLine in the AddRange array, so it docks first and sits at
        /// the very top, with the one-pixel line under it.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlHeader = new Panel { BackColor = Color.White, Dock = DockStyle.Top, Name = "pnlHeader", Size = new Size(420, 52) };
            this.lblFormName = new Label { AutoSize = true, Font = Theme.GetFont(14F, FontStyle.Bold), ForeColor = Color.FromArgb(15, 23, 42), Location = new Point(24, 12), Name = "lblFormName", Text = "About Us" };
            this.btnClose = new Button { BackColor = Color.FromArgb(185, 28, 28), BackgroundImage = Properties.Resources.delete1, BackgroundImageLayout = ImageLayout.Center, Cursor = Cursors.Hand, Dock = DockStyle.Right, FlatStyle = FlatStyle.Flat, Name = "btnClose", Size = new Size(52, 52), UseVisualStyleBackColor = false };
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.pnlHeader.Controls.Add(this.lblFormName);
            this.pnlHeader.Controls.Add(this.btnClose);
            this.pnlHeaderLine = new Panel { BackColor = Theme.Border, Dock = DockStyle.Top, Name = "pnlHeaderLine", Size = new Size(420, 1) };
            this.lblProduct = new Label { AutoSize = true, Font = Theme.GetFont(13F, FontStyle.Bold), ForeColor = Theme.Primary, Location = new Point(24, 76), Name = "lblProduct", Text = CoreConfig.Settings.ProductName };
            this.lblVersion = new Label { AutoSize = true, Font = Theme.GetFont(10F, FontStyle.Regular), ForeColor = Theme.TextMuted, Location = new Point(24, 108), Name = "lblVersion", Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version };
            this.lblMaker = new Label { AutoSize = true, Font = Theme.GetFont(10F, FontStyle.Regular), ForeColor = Color.FromArgb(15, 23, 42), Location = new Point(24, 132), Name = "lblMaker", Text = "Made by Inteliska" };
            this.lnkManual = new LinkLabel { AutoSize = true, Font = Theme.GetFont(10F, FontStyle.Regular), LinkColor = Theme.Primary, Location = new Point(24, 166), Name = "lnkManual", TabIndex = 0, Text = "User Manual" };
            this.lnkManual.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkManual_LinkClicked);
            this.Controls.AddRange(new Control[] { this.lnkManual, this.lblMaker, this.lblVersion, this.lblProduct, this.pnlHeaderLine, this.pnlHeader });
            this.BackColor = Color.White;
            this.ClientSize = new Size(420, 210);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "AboutUs";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "About Us";
        }
    }
}
