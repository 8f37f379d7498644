namespace Gartatia.Rebounder.UI
{
    partial class ucTemplate
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dockManager = new DevExpress.XtraBars.Docking.DockManager(this.components);
            this.dpNavigate = new DevExpress.XtraBars.Docking.DockPanel();
            this.dpcLeft = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dpInformation = new DevExpress.XtraBars.Docking.DockPanel();
            this.dpcBottom = new DevExpress.XtraBars.Docking.ControlContainer();
            this.dpSummary = new DevExpress.XtraBars.Docking.DockPanel();
            this.dpcRight = new DevExpress.XtraBars.Docking.ControlContainer();
            this.pnlItems = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).BeginInit();
            this.dpNavigate.SuspendLayout();
            this.dpInformation.SuspendLayout();
            this.dpSummary.SuspendLayout();
            this.SuspendLayout();
            // 
            // dockManager
            // 
            this.dockManager.Form = this;
            this.dockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.dpNavigate,
            this.dpInformation,
            this.dpSummary});
            this.dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // dpNavigate
            // 
            this.dpNavigate.Controls.Add(this.dpcLeft);
            this.dpNavigate.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.dpNavigate.ID = new System.Guid("8214719b-9fd5-41c1-859b-fcb42b04ce97");
            this.dpNavigate.Location = new System.Drawing.Point(0, 0);
            this.dpNavigate.Name = "dpNavigate";
            this.dpNavigate.OriginalSize = new System.Drawing.Size(200, 200);
            this.dpNavigate.Size = new System.Drawing.Size(200, 500);
            this.dpNavigate.Text = "Navigate Bar";
            // 
            // dpcLeft
            // 
            this.dpcLeft.Location = new System.Drawing.Point(4, 23);
            this.dpcLeft.Name = "dpcLeft";
            this.dpcLeft.Size = new System.Drawing.Size(192, 473);
            this.dpcLeft.TabIndex = 0;
            // 
            // dpInformation
            // 
            this.dpInformation.Controls.Add(this.dpcBottom);
            this.dpInformation.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.dpInformation.ID = new System.Guid("b3b56c31-4245-4228-8816-362bdd85ce51");
            this.dpInformation.Location = new System.Drawing.Point(200, 350);
            this.dpInformation.Name = "dpInformation";
            this.dpInformation.OriginalSize = new System.Drawing.Size(200, 150);
            this.dpInformation.Size = new System.Drawing.Size(583, 150);
            this.dpInformation.Text = "Information Bar";
            // 
            // dpcBottom
            // 
            this.dpcBottom.Location = new System.Drawing.Point(4, 23);
            this.dpcBottom.Name = "dpcBottom";
            this.dpcBottom.Size = new System.Drawing.Size(575, 123);
            this.dpcBottom.TabIndex = 0;
            // 
            // dpSummary
            // 
            this.dpSummary.Controls.Add(this.dpcRight);
            this.dpSummary.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.dpSummary.ID = new System.Guid("39579c5a-f63f-4f95-b5ed-0702465a72a7");
            this.dpSummary.Location = new System.Drawing.Point(573, 0);
            this.dpSummary.Name = "dpSummary";
            this.dpSummary.OriginalSize = new System.Drawing.Size(210, 200);
            this.dpSummary.Size = new System.Drawing.Size(210, 350);
            this.dpSummary.TabsPosition = DevExpress.XtraBars.Docking.TabsPosition.Right;
            this.dpSummary.Text = "Summary Bar";
            // 
            // dpcRight
            // 
            this.dpcRight.Location = new System.Drawing.Point(4, 23);
            this.dpcRight.Name = "dpcRight";
            this.dpcRight.Size = new System.Drawing.Size(202, 323);
            this.dpcRight.TabIndex = 0;
            // 
            // pnlItems
            // 
            this.pnlItems.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItems.Location = new System.Drawing.Point(200, 0);
            this.pnlItems.Name = "pnlItems";
            this.pnlItems.Size = new System.Drawing.Size(373, 350);
            this.pnlItems.TabIndex = 6;
            // 
            // ucTemplate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlItems);
            this.Controls.Add(this.dpSummary);
            this.Controls.Add(this.dpInformation);
            this.Controls.Add(this.dpNavigate);
            this.Name = "ucTemplate";
            this.Size = new System.Drawing.Size(783, 500);
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.dpNavigate.ResumeLayout(false);
            this.dpInformation.ResumeLayout(false);
            this.dpSummary.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        protected DevExpress.XtraBars.Docking.DockPanel dpNavigate;
        public System.Windows.Forms.Panel pnlItems;
        public DevExpress.XtraBars.Docking.DockPanel dpInformation;
        public DevExpress.XtraBars.Docking.ControlContainer dpcLeft;
        public DevExpress.XtraBars.Docking.ControlContainer dpcBottom;
        public DevExpress.XtraBars.Docking.ControlContainer dpcRight;
        public DevExpress.XtraBars.Docking.DockManager dockManager;
        public DevExpress.XtraBars.Docking.DockPanel dpSummary;
    }
}
