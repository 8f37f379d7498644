/*
 * Dialog that lists the parts Part1 to PartN once, in its constructor, using the current
 * instrument's PartCount. After the dialog closes with OK, the caller reads SelectedParts to get
 * the checked names as strings.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Gartatia.Rebounder.Model;

namespace Gartatia.Rebounder.UI
{
    /// <summary>
    /// Lists the connected instrument's parts, Part1 to PartN, to choose the ones to import.
    /// </summary>
    public class frmImportPart : frmTemplate
    {
        public frmImportPart()
        {
            InitializeComponent();
            // A PartCount of 3 gives Part1, Part2 and Part3. Zero or less leaves the list empty.
            for (int i = 1; i <= GlobalVariables.CurrentInstrumentInfo.PartCount; i++)
            {
                clbParts.Items.Add("Part" + i);
            }
        }

        /// <summary>
        /// Names of the checked parts, in list order.
        /// </summary>
        public List<string> SelectedParts
        {
            get
            {
                List<string> parts = new List<string>();
                // CheckedItems follows list order, so the names come back ascending by part
                // number, whatever order they were checked in.
                foreach (object item in clbParts.CheckedItems)
                {
                    parts.Add(item.ToString());
                }
                return parts;
            }
        }

        private void InitializeComponent()
        {
            this.clbParts = new System.Windows.Forms.CheckedListBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // clbParts
            // 
            this.clbParts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.clbParts.CheckOnClick = true;
            this.clbParts.Location = new System.Drawing.Point(12, 12);
            this.clbParts.Name = "clbParts";
            this.clbParts.Size = new System.Drawing.Size(256, 260);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(112, 284);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.Text = UIHelper.LocalizeString("OK");
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(193, 284);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.Text = UIHelper.LocalizeString("Cancel");
            // 
            // frmImportPart
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(280, 321);
            this.Controls.Add(this.clbParts);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmImportPart";
            this.ShowInTaskbar = false;
            this.Text = UIHelper.LocalizeString("Import Parts");
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckedListBox clbParts;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
    }
}
