/*
 * On Load, fills a details-view list with one row per entry of CoreConfig.Settings.PlanFeatures.
 * For each entry it asks LicenseTier.IsAtLeast whether the current plan covers that entry's plan,
 * and it shows LicenseTier.CurrentPlan above the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Inteliska.Core
{
    /// <summary>Lists the product's features with the plan each needs, marked as included or not in the current plan.</summary>
    public class PlanFeatures : Form
    {
        private Panel pnlHeader;
        private Label lblFormName;
        private Button btnClose;
        private Panel pnlHeaderLine;
        private Label lblPlanCap;
        private Label lblCurrentPlan;
        private ListView lvFeatures;
        private ColumnHeader colFeature;
        private ColumnHeader colPlan;
        private ColumnHeader colIncluded;

        public PlanFeatures()
        {
            InitializeComponent();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
            // Walks backwards by index and hides every open form named GrayEffectForm.
            for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
            {
                if (Application.OpenForms[i].Name == "GrayEffectForm")
                {
                    Application.OpenForms[i].Hide();
                }
            }
        }

        private void PlanFeatures_Load(object sender, EventArgs e)
        {
            lblCurrentPlan.Text = LicenseTier.CurrentPlan;
            foreach (PlanFeatureInfo f in CoreConfig.Settings.PlanFeatures)
            {
                // Included rows get a check mark in dark text. The others read 'Upgrade to'
                // followed by the plan they need, in muted grey.
                bool included = LicenseTier.IsAtLeast(f.Plan);
                ListViewItem item = new ListViewItem(new[] { f.Feature, f.Plan, included ? "\u2713 Included" : "Upgrade to " + f.Plan });
                item.ForeColor = included ? Color.FromArgb(15, 23, 42) : Color.FromArgb(100, 116, 139);
                lvFeatures.Items.Add(item);
            }
        }

        /// <summary>
        /// Rows are added in PlanFeatures_Load, not here, so the list stays empty until the form
        /// loads.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblFormName = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlHeaderLine = new System.Windows.Forms.Panel();
            this.lblPlanCap = new System.Windows.Forms.Label();
            this.lblCurrentPlan = new System.Windows.Forms.Label();
            this.lvFeatures = new System.Windows.Forms.ListView();
            this.colFeature = new System.Windows.Forms.ColumnHeader();
            this.colPlan = new System.Windows.Forms.ColumnHeader();
            this.colIncluded = new System.Windows.Forms.ColumnHeader();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            //
            // pnlHeader
            //
            this.pnlHeader.BackColor = System.Drawing.Color.White;
            this.pnlHeader.Controls.Add(this.lblFormName);
            this.pnlHeader.Controls.Add(this.btnClose);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(580, 52);
            this.pnlHeader.TabIndex = 0;
            //
            // lblFormName
            //
            this.lblFormName.AutoSize = true;
            this.lblFormName.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFormName.ForeColor = System.Drawing.Color.FromArgb(15, 23, 42);
            this.lblFormName.Location = new System.Drawing.Point(24, 12);
            this.lblFormName.Name = "lblFormName";
            this.lblFormName.Text = "Plan Features";
            //
            // btnClose
            //
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(185, 28, 28);
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.FlatAppearance.BorderSize = 0;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(52, 52);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "X";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // pnlHeaderLine
            //
            this.pnlHeaderLine.BackColor = System.Drawing.Color.FromArgb(226, 232, 240);
            this.pnlHeaderLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeaderLine.Name = "pnlHeaderLine";
            this.pnlHeaderLine.Size = new System.Drawing.Size(580, 1);
            this.pnlHeaderLine.TabIndex = 1;
            //
            // lblPlanCap
            //
            this.lblPlanCap.AutoSize = true;
            this.lblPlanCap.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPlanCap.ForeColor = System.Drawing.Color.FromArgb(100, 116, 139);
            this.lblPlanCap.Location = new System.Drawing.Point(24, 70);
            this.lblPlanCap.Name = "lblPlanCap";
            this.lblPlanCap.Text = "CURRENT PLAN";
            //
            // lblCurrentPlan
            //
            this.lblCurrentPlan.AutoSize = true;
            this.lblCurrentPlan.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCurrentPlan.ForeColor = System.Drawing.Color.FromArgb(15, 118, 110);
            this.lblCurrentPlan.Location = new System.Drawing.Point(24, 88);
            this.lblCurrentPlan.Name = "lblCurrentPlan";
            //
            // lvFeatures
            //
            this.lvFeatures.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lvFeatures.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.colFeature, this.colPlan, this.colIncluded });
            this.lvFeatures.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvFeatures.FullRowSelect = true;
            this.lvFeatures.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvFeatures.Location = new System.Drawing.Point(24, 128);
            this.lvFeatures.MultiSelect = false;
            this.lvFeatures.Name = "lvFeatures";
            this.lvFeatures.Size = new System.Drawing.Size(532, 220);
            this.lvFeatures.TabIndex = 2;
            this.lvFeatures.View = System.Windows.Forms.View.Details;
            this.colFeature.Text = "Feature";
            this.colFeature.Width = 300;
            this.colPlan.Text = "Plan";
            this.colPlan.Width = 90;
            this.colIncluded.Text = "In your plan";
            this.colIncluded.Width = 120;
            //
            // PlanFeatures
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(580, 372);
            this.Controls.Add(this.lvFeatures);
            this.Controls.Add(this.lblCurrentPlan);
            this.Controls.Add(this.lblPlanCap);
            this.Controls.Add(this.pnlHeaderLine);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "PlanFeatures";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Plan Features";
            this.Load += new System.EventHandler(this.PlanFeatures_Load);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
