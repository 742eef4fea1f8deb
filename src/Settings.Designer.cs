namespace DentistApplication
{
    partial class Settings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnDoctors = new System.Windows.Forms.Button();
            this.btnFormat = new System.Windows.Forms.Button();
            this.btnCredentials = new System.Windows.Forms.Button();
            this.btnHospital = new System.Windows.Forms.Button();
            this.btnDBsettings = new System.Windows.Forms.Button();
            this.btnStorage = new System.Windows.Forms.Button();
            this.btnBackup = new System.Windows.Forms.Button();
            this.btnRestore = new System.Windows.Forms.Button();
            this.btnAboutUS = new System.Windows.Forms.Button();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnAppSettings = new System.Windows.Forms.Button();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.lblSubtitle = new System.Windows.Forms.Label();
            this.pnlHeaderLine = new System.Windows.Forms.Panel();
            this.lblPlanCardCaption = new System.Windows.Forms.Label();
            this.lblPlanCardValue = new System.Windows.Forms.Label();
            this.lblPlanCardSub = new System.Windows.Forms.Label();
            this.btnViewPlans = new System.Windows.Forms.Button();
            this.cardClinic = new System.Windows.Forms.Panel();
            this.lblClinic = new System.Windows.Forms.Label();
            this.cardData = new System.Windows.Forms.Panel();
            this.lblData = new System.Windows.Forms.Label();
            this.cardApp = new System.Windows.Forms.Panel();
            this.lblApp = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.pnlHeaderLine.SuspendLayout();
            this.cardClinic.SuspendLayout();
            this.cardData.SuspendLayout();
            this.cardApp.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Controls.Add(this.lblSubtitle);
            this.panel1.Controls.Add(this.lblPlanCardCaption);
            this.panel1.Controls.Add(this.lblPlanCardValue);
            this.panel1.Controls.Add(this.lblPlanCardSub);
            this.panel1.Controls.Add(this.btnViewPlans);
            this.panel1.Controls.Add(this.pnlHeaderLine);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1116, 76);
            this.panel1.TabIndex = 15;
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // btnDoctors
            // 
            this.btnDoctors.BackColor = System.Drawing.Color.White;
            this.btnDoctors.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDoctors.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDoctors.FlatAppearance.BorderSize = 1;
            this.btnDoctors.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnDoctors.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnDoctors.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDoctors.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.btnDoctors.Image = global::DentistApplication.Properties.Resources.set_physician;
            this.btnDoctors.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDoctors.Location = new System.Drawing.Point(368, 44);
            this.btnDoctors.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.btnDoctors.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDoctors.Padding = new System.Windows.Forms.Padding(14, 0, 0, 0);
            this.btnDoctors.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(226, 232, 240);
            this.btnDoctors.Name = "btnDoctors";
            this.btnDoctors.Size = new System.Drawing.Size(328, 60);
            this.btnDoctors.TabIndex = 2;
            this.btnDoctors.Text = "Doctors";
            this.btnDoctors.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDoctors.UseVisualStyleBackColor = false;
            this.btnDoctors.Click += new System.EventHandler(this.btnDoctors_Click);
            // 
            // btnFormat
            // 
            this.btnFormat.BackColor = System.Drawing.Color.White;
            this.btnFormat.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFormat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFormat.FlatAppearance.BorderSize = 1;
            this.btnFormat.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnFormat.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnFormat.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFormat.ForeColor = System.Drawing.Color.FromArgb(220, 38, 38);
            this.btnFormat.Image = global::DentistApplication.Properties.Resources.set_trash;
            this.btnFormat.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFormat.Location = new System.Drawing.Point(368, 120);
            this.btnFormat.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.btnFormat.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnFormat.Padding = new System.Windows.Forms.Padding(14, 0, 0, 0);
            this.btnFormat.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(226, 232, 240);
            this.btnFormat.Name = "btnFormat";
            this.btnFormat.Size = new System.Drawing.Size(328, 60);
            this.btnFormat.TabIndex = 9;
            this.btnFormat.Text = "Format Data";
            this.btnFormat.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnFormat.UseVisualStyleBackColor = false;
            this.btnFormat.Click += new System.EventHandler(this.btnFormat_Click);
            // 
            // btnCredentials
            // 
            this.btnCredentials.BackColor = System.Drawing.Color.White;
            this.btnCredentials.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnCredentials.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCredentials.FlatAppearance.BorderSize = 1;
            this.btnCredentials.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnCredentials.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnCredentials.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCredentials.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.btnCredentials.Image = global::DentistApplication.Properties.Resources.set_key;
            this.btnCredentials.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCredentials.Location = new System.Drawing.Point(712, 44);
            this.btnCredentials.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.btnCredentials.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnCredentials.Padding = new System.Windows.Forms.Padding(14, 0, 0, 0);
            this.btnCredentials.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(226, 232, 240);
            this.btnCredentials.Name = "btnCredentials";
            this.btnCredentials.Size = new System.Drawing.Size(328, 60);
            this.btnCredentials.TabIndex = 3;
            this.btnCredentials.Text = "Credentials";
            this.btnCredentials.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCredentials.UseVisualStyleBackColor = false;
            this.btnCredentials.Click += new System.EventHandler(this.btnCredentials_Click);
            // 
            // btnHospital
            // 
            this.btnHospital.BackColor = System.Drawing.Color.White;
            this.btnHospital.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHospital.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHospital.FlatAppearance.BorderSize = 1;
            this.btnHospital.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnHospital.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnHospital.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHospital.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.btnHospital.Image = global::DentistApplication.Properties.Resources.set_hospital;
            this.btnHospital.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHospital.Location = new System.Drawing.Point(24, 44);
            this.btnHospital.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.btnHospital.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnHospital.Padding = new System.Windows.Forms.Padding(14, 0, 0, 0);
            this.btnHospital.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(226, 232, 240);
            this.btnHospital.Name = "btnHospital";
            this.btnHospital.Size = new System.Drawing.Size(328, 60);
            this.btnHospital.TabIndex = 1;
            this.btnHospital.Text = "Clinic Details";
            this.btnHospital.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHospital.UseVisualStyleBackColor = false;
            this.btnHospital.Click += new System.EventHandler(this.btnHospital_Click);
            // 
            // btnDBsettings
            // 
            this.btnDBsettings.BackColor = System.Drawing.Color.White;
            this.btnDBsettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnDBsettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDBsettings.FlatAppearance.BorderSize = 1;
            this.btnDBsettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnDBsettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnDBsettings.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDBsettings.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.btnDBsettings.Image = global::DentistApplication.Properties.Resources.set_database;
            this.btnDBsettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDBsettings.Location = new System.Drawing.Point(24, 120);
            this.btnDBsettings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.btnDBsettings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnDBsettings.Padding = new System.Windows.Forms.Padding(14, 0, 0, 0);
            this.btnDBsettings.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(226, 232, 240);
            this.btnDBsettings.Name = "btnDBsettings";
            this.btnDBsettings.Size = new System.Drawing.Size(328, 60);
            this.btnDBsettings.TabIndex = 8;
            this.btnDBsettings.Text = "DB Settings";
            this.btnDBsettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnDBsettings.UseVisualStyleBackColor = false;
            this.btnDBsettings.Click += new System.EventHandler(this.btnDBsettings_Click);
            // 
            // btnRestore
            // 
            this.btnRestore.BackColor = System.Drawing.Color.White;
            this.btnRestore.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnRestore.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRestore.FlatAppearance.BorderSize = 1;
            this.btnRestore.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnRestore.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnRestore.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRestore.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.btnRestore.Image = global::DentistApplication.Properties.Resources.set_restore;
            this.btnRestore.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRestore.Location = new System.Drawing.Point(368, 44);
            this.btnRestore.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.btnRestore.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnRestore.Padding = new System.Windows.Forms.Padding(14, 0, 0, 0);
            this.btnRestore.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(226, 232, 240);
            this.btnRestore.Name = "btnRestore";
            this.btnRestore.Size = new System.Drawing.Size(328, 60);
            this.btnRestore.TabIndex = 6;
            this.btnRestore.Text = "Restore";
            this.btnRestore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnRestore.UseVisualStyleBackColor = false;
            this.btnRestore.Click += new System.EventHandler(this.btnRestore_Click);
            // 
            // btnStorage
            // 
            this.btnStorage.BackColor = System.Drawing.Color.White;
            this.btnStorage.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnStorage.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnStorage.FlatAppearance.BorderSize = 1;
            this.btnStorage.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnStorage.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnStorage.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnStorage.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.btnStorage.Image = global::DentistApplication.Properties.Resources.set_storage;
            this.btnStorage.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStorage.Location = new System.Drawing.Point(712, 44);
            this.btnStorage.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.btnStorage.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnStorage.Padding = new System.Windows.Forms.Padding(14, 0, 0, 0);
            this.btnStorage.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(226, 232, 240);
            this.btnStorage.Name = "btnStorage";
            this.btnStorage.Size = new System.Drawing.Size(328, 60);
            this.btnStorage.TabIndex = 7;
            this.btnStorage.Text = "Storage Location";
            this.btnStorage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnStorage.UseVisualStyleBackColor = false;
            this.btnStorage.Click += new System.EventHandler(this.btnStorage_Click);
            // 
            // btnBackup
            // 
            this.btnBackup.BackColor = System.Drawing.Color.White;
            this.btnBackup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBackup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnBackup.FlatAppearance.BorderSize = 1;
            this.btnBackup.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnBackup.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnBackup.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBackup.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.btnBackup.Image = global::DentistApplication.Properties.Resources.set_backup;
            this.btnBackup.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBackup.Location = new System.Drawing.Point(24, 44);
            this.btnBackup.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.btnBackup.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnBackup.Padding = new System.Windows.Forms.Padding(14, 0, 0, 0);
            this.btnBackup.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(226, 232, 240);
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(328, 60);
            this.btnBackup.TabIndex = 5;
            this.btnBackup.Text = "Backup";
            this.btnBackup.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBackup.UseVisualStyleBackColor = false;
            this.btnBackup.Click += new System.EventHandler(this.btnBackup_Click);
            // 
            // btnAboutUS
            // 
            this.btnAboutUS.BackColor = System.Drawing.Color.White;
            this.btnAboutUS.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAboutUS.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAboutUS.FlatAppearance.BorderSize = 1;
            this.btnAboutUS.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnAboutUS.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnAboutUS.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAboutUS.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.btnAboutUS.Image = global::DentistApplication.Properties.Resources.set_about;
            this.btnAboutUS.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAboutUS.Location = new System.Drawing.Point(368, 44);
            this.btnAboutUS.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.btnAboutUS.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAboutUS.Padding = new System.Windows.Forms.Padding(14, 0, 0, 0);
            this.btnAboutUS.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(226, 232, 240);
            this.btnAboutUS.Name = "btnAboutUS";
            this.btnAboutUS.Size = new System.Drawing.Size(328, 60);
            this.btnAboutUS.TabIndex = 13;
            this.btnAboutUS.Text = "About Us";
            this.btnAboutUS.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAboutUS.UseVisualStyleBackColor = false;
            this.btnAboutUS.Click += new System.EventHandler(this.btnAboutUS_Click);
            // 
            // btnHelp
            // 
            this.btnHelp.BackColor = System.Drawing.Color.White;
            this.btnHelp.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHelp.FlatAppearance.BorderSize = 1;
            this.btnHelp.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnHelp.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnHelp.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHelp.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.btnHelp.Image = global::DentistApplication.Properties.Resources.set_help;
            this.btnHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.Location = new System.Drawing.Point(24, 44);
            this.btnHelp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.btnHelp.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnHelp.Padding = new System.Windows.Forms.Padding(14, 0, 0, 0);
            this.btnHelp.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(226, 232, 240);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(328, 60);
            this.btnHelp.TabIndex = 12;
            this.btnHelp.Text = "User Manual";
            this.btnHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHelp.UseVisualStyleBackColor = false;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnAppSettings
            // 
            this.btnAppSettings.BackColor = System.Drawing.Color.White;
            this.btnAppSettings.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAppSettings.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAppSettings.FlatAppearance.BorderSize = 1;
            this.btnAppSettings.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnAppSettings.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnAppSettings.Font = new System.Drawing.Font("Segoe UI", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAppSettings.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.btnAppSettings.Image = global::DentistApplication.Properties.Resources.set_settings;
            this.btnAppSettings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAppSettings.Location = new System.Drawing.Point(712, 44);
            this.btnAppSettings.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.btnAppSettings.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.btnAppSettings.Padding = new System.Windows.Forms.Padding(14, 0, 0, 0);
            this.btnAppSettings.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(226, 232, 240);
            this.btnAppSettings.Name = "btnAppSettings";
            this.btnAppSettings.Size = new System.Drawing.Size(328, 60);
            this.btnAppSettings.TabIndex = 12;
            this.btnAppSettings.Text = "App Settings";
            this.btnAppSettings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnAppSettings.UseVisualStyleBackColor = false;
            this.btnAppSettings.Click += new System.EventHandler(this.btnAppSettings_Click);
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(244, 247, 249);
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(0, 90);
            this.panel2.Controls.Add(this.cardClinic);
            this.panel2.Controls.Add(this.cardData);
            this.panel2.Controls.Add(this.cardApp);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1155, 345);
            this.panel2.TabIndex = 16;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.lblTitle.Location = new System.Drawing.Point(28, 8);
            this.lblTitle.Text = "Settings";
            this.lblTitle.BackColor = System.Drawing.Color.White;
            this.lblTitle.TabIndex = 20;
            this.lblTitle.Name = "lblTitle";
            // 
            // lblSubtitle
            // 
            this.lblSubtitle.AutoSize = true;
            this.lblSubtitle.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSubtitle.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.lblSubtitle.Location = new System.Drawing.Point(30, 46);
            this.lblSubtitle.Text = "Clinic details, data backup and application options.";
            this.lblSubtitle.BackColor = System.Drawing.Color.White;
            this.lblSubtitle.TabIndex = 21;
            this.lblSubtitle.Name = "lblSubtitle";
            // 
            // pnlHeaderLine
            // 
            this.pnlHeaderLine.BackColor = System.Drawing.Color.FromArgb(226, 232, 240);
            this.pnlHeaderLine.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlHeaderLine.Location = new System.Drawing.Point(0, 75);
            this.pnlHeaderLine.Size = new System.Drawing.Size(1116, 1);
            this.pnlHeaderLine.TabIndex = 22;
            this.pnlHeaderLine.Name = "pnlHeaderLine";
            // 
            // lblPlanCardCaption
            // 
            this.lblPlanCardCaption.BackColor = System.Drawing.Color.White;
            this.lblPlanCardCaption.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPlanCardCaption.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.lblPlanCardCaption.Location = new System.Drawing.Point(562, 10);
            this.lblPlanCardCaption.Name = "lblPlanCardCaption";
            this.lblPlanCardCaption.Size = new System.Drawing.Size(320, 16);
            this.lblPlanCardCaption.TabIndex = 23;
            this.lblPlanCardCaption.Text = "YOUR PLAN";
            this.lblPlanCardCaption.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPlanCardValue
            // 
            this.lblPlanCardValue.BackColor = System.Drawing.Color.White;
            this.lblPlanCardValue.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPlanCardValue.ForeColor = System.Drawing.Color.FromArgb(15, 118, 110);
            this.lblPlanCardValue.Location = new System.Drawing.Point(562, 25);
            this.lblPlanCardValue.Name = "lblPlanCardValue";
            this.lblPlanCardValue.Size = new System.Drawing.Size(320, 25);
            this.lblPlanCardValue.TabIndex = 24;
            this.lblPlanCardValue.Text = "-";
            this.lblPlanCardValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPlanCardSub
            // 
            this.lblPlanCardSub.BackColor = System.Drawing.Color.White;
            this.lblPlanCardSub.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPlanCardSub.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.lblPlanCardSub.Location = new System.Drawing.Point(562, 51);
            this.lblPlanCardSub.Name = "lblPlanCardSub";
            this.lblPlanCardSub.Size = new System.Drawing.Size(320, 16);
            this.lblPlanCardSub.TabIndex = 25;
            this.lblPlanCardSub.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnViewPlans
            // 
            this.btnViewPlans.BackColor = System.Drawing.Color.White;
            this.btnViewPlans.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnViewPlans.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(15, 118, 110);
            this.btnViewPlans.FlatAppearance.BorderSize = 1;
            this.btnViewPlans.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnViewPlans.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(224, 242, 240);
            this.btnViewPlans.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnViewPlans.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnViewPlans.ForeColor = System.Drawing.Color.FromArgb(15, 118, 110);
            this.btnViewPlans.Location = new System.Drawing.Point(898, 21);
            this.btnViewPlans.Name = "btnViewPlans";
            this.btnViewPlans.Size = new System.Drawing.Size(190, 34);
            this.btnViewPlans.TabIndex = 26;
            this.btnViewPlans.Text = "View Plan Features";
            this.btnViewPlans.UseVisualStyleBackColor = false;
            this.btnViewPlans.Click += new System.EventHandler(this.btnViewPlans_Click);
            // 
            // cardClinic
            // 
            this.cardClinic.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cardClinic.BackColor = System.Drawing.Color.White;
            this.cardClinic.Location = new System.Drawing.Point(24, 20);
            this.cardClinic.Size = new System.Drawing.Size(1068, 124);
            this.cardClinic.TabIndex = 0;
            this.cardClinic.Controls.Add(this.lblClinic);
            this.cardClinic.Controls.Add(this.btnHospital);
            this.cardClinic.Controls.Add(this.btnDoctors);
            this.cardClinic.Controls.Add(this.btnCredentials);
            this.cardClinic.Name = "cardClinic";
            // 
            // lblClinic
            // 
            this.lblClinic.AutoSize = true;
            this.lblClinic.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblClinic.ForeColor = System.Drawing.Color.FromArgb(15, 118, 110);
            this.lblClinic.Location = new System.Drawing.Point(24, 16);
            this.lblClinic.Text = "CLINIC";
            this.lblClinic.BackColor = System.Drawing.Color.White;
            this.lblClinic.TabIndex = 0;
            this.lblClinic.Name = "lblClinic";
            // 
            // cardData
            // 
            this.cardData.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cardData.BackColor = System.Drawing.Color.White;
            this.cardData.Location = new System.Drawing.Point(24, 160);
            this.cardData.Size = new System.Drawing.Size(1068, 200);
            this.cardData.TabIndex = 4;
            this.cardData.Controls.Add(this.lblData);
            this.cardData.Controls.Add(this.btnBackup);
            this.cardData.Controls.Add(this.btnRestore);
            this.cardData.Controls.Add(this.btnStorage);
            this.cardData.Controls.Add(this.btnDBsettings);
            this.cardData.Controls.Add(this.btnFormat);
            this.cardData.Name = "cardData";
            // 
            // lblData
            // 
            this.lblData.AutoSize = true;
            this.lblData.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblData.ForeColor = System.Drawing.Color.FromArgb(15, 118, 110);
            this.lblData.Location = new System.Drawing.Point(24, 16);
            this.lblData.Text = "DATA && BACKUP";
            this.lblData.BackColor = System.Drawing.Color.White;
            this.lblData.TabIndex = 0;
            this.lblData.Name = "lblData";
            // 
            // cardApp
            // 
            this.cardApp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cardApp.BackColor = System.Drawing.Color.White;
            this.cardApp.Location = new System.Drawing.Point(24, 380);
            this.cardApp.Size = new System.Drawing.Size(1068, 124);
            this.cardApp.TabIndex = 10;
            this.cardApp.Controls.Add(this.lblApp);
            this.cardApp.Controls.Add(this.btnHelp);
            this.cardApp.Controls.Add(this.btnAboutUS);
            this.cardApp.Controls.Add(this.btnAppSettings);
            this.cardApp.Name = "cardApp";
            // 
            // lblApp
            // 
            this.lblApp.AutoSize = true;
            this.lblApp.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblApp.ForeColor = System.Drawing.Color.FromArgb(15, 118, 110);
            this.lblApp.Location = new System.Drawing.Point(24, 16);
            this.lblApp.Text = "APPLICATION";
            this.lblApp.BackColor = System.Drawing.Color.White;
            this.lblApp.TabIndex = 0;
            this.lblApp.Name = "lblApp";
            // 
            // Settings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(244, 247, 249);
            this.ClientSize = new System.Drawing.Size(1116, 700);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Settings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Settings";
            this.Load += new System.EventHandler(this.Settings_Load);
            this.panel1.ResumeLayout(false);
            this.pnlHeaderLine.ResumeLayout(false);
            this.cardClinic.ResumeLayout(false);
            this.cardData.ResumeLayout(false);
            this.cardApp.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button btnAboutUS;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnAppSettings;
        private System.Windows.Forms.Button btnBackup;
        private System.Windows.Forms.Button btnRestore;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnStorage;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnDBsettings;
        private System.Windows.Forms.Button btnHospital;
        private System.Windows.Forms.Button btnCredentials;
        private System.Windows.Forms.Button btnFormat;
        private System.Windows.Forms.Button btnDoctors;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblSubtitle;
        private System.Windows.Forms.Panel pnlHeaderLine;
        private System.Windows.Forms.Label lblPlanCardCaption;
        private System.Windows.Forms.Label lblPlanCardValue;
        private System.Windows.Forms.Label lblPlanCardSub;
        private System.Windows.Forms.Button btnViewPlans;
        private System.Windows.Forms.Panel cardClinic;
        private System.Windows.Forms.Label lblClinic;
        private System.Windows.Forms.Panel cardData;
        private System.Windows.Forms.Label lblData;
        private System.Windows.Forms.Panel cardApp;
        private System.Windows.Forms.Label lblApp;
    }
}
