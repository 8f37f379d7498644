/*
 * About dialog whose labels are filled from the running assembly when it is built. btnOK is both
 * the accept and the cancel button, so Enter and Esc close it with DialogResult.OK.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Gartatia.Rebounder.UI
{
    /// <summary>
    /// Shows the product name, version and copyright of the running assembly.
    /// </summary>
    public class frmAbout : frmTemplate
    {
        public frmAbout()
        {
            InitializeComponent();
            Assembly assembly = Assembly.GetExecutingAssembly();
            lblProduct.Text = Application.ProductName;
            lblVersion.Text = UIHelper.LocalizeString("Version:") + assembly.GetName().Version;
            lblCopyright.Text = ((AssemblyCopyrightAttribute)Attribute.GetCustomAttribute(assembly, typeof(AssemblyCopyrightAttribute))).Copyright;
        }

        private void InitializeComponent()
        {
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.lblCopyright = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProduct
            // 
            this.lblProduct.Font = new System.Drawing.Font(this.Font.FontFamily, 12F, System.Drawing.FontStyle.Bold);
            this.lblProduct.Location = new System.Drawing.Point(12, 12);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(296, 24);
            // 
            // lblVersion
            // 
            this.lblVersion.Location = new System.Drawing.Point(12, 44);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(296, 20);
            // 
            // lblCopyright
            // 
            this.lblCopyright.Location = new System.Drawing.Point(12, 68);
            this.lblCopyright.Name = "lblCopyright";
            this.lblCopyright.Size = new System.Drawing.Size(296, 20);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(233, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.Text = UIHelper.LocalizeString("OK");
            // 
            // frmAbout
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(320, 137);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.lblCopyright);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.Text = UIHelper.LocalizeString("About");
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblProduct;
        private System.Windows.Forms.Label lblVersion;
        private System.Windows.Forms.Label lblCopyright;
        private System.Windows.Forms.Button btnOK;
    }
}
