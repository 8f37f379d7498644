/*
 * Main window that shows one project: its settings grid, a tree of parts, the selected part's
 * measure and rebound rows, and the instrument's strength curves. A Project from Project.Load or a
 * chosen file is spread across these controls by LoadData and the Binding* methods.
 * GetProjectFromUI gathers it back after posting pending edits, renumbering tree IDs and storing
 * the on-screen measure in the focused node. State is shared through GlobalVariables:
 * CurrentProject, CurrentPartTree, CurrentInstrumentInfo and Config. Toolbar handlers call
 * RebounderBLL to connect, import parts and read or write curves, and they switch buttons on or
 * off to match the connection state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraVerticalGrid;
using Gartatia.Rebounder.BLL;
using Gartatia.Rebounder.DataAccess;
using Gartatia.Rebounder.Model;
using Gartatia.Rebounder.Util;
using Gartatia.Util.Logger;
using Gartatia.Util.Helper;


namespace Gartatia.Rebounder.UI
{
	public partial class frmContainer : frmTemplate
    {
	    public frmContainer()
        {
            InitializeComponent();
            // Registers a ControlTraceListener built around memoBar, the editor in the information
            // panel, with Debug.Listeners, so Debug output from anywhere in the process is handed
            // to it.
            System.Diagnostics.Debug.Listeners.Add(new ControlTraceListener(memoBar));
        }

		#region events
        
        private void frmContainer_Load(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // InitControl runs first. It sets up skins, grids, button states and localization,
                // and LoadData's curve-type list and bindings rely on that setup.
                InitControl();
                LoadData();
            }
            catch (Exception exp)
            {
                // A load failure is shown and logged, but the form still opens with whatever was
                // bound before the exception.
                UIHelper.ShowMessage(UIHelper.LocalizeString("MSG_Error_Load") +"\n"+ exp.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        private void frmContainer_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Choosing OK saves before closing. Cancel only skips the save: e.Cancel is never
                // set, so the form closes either way.
                if (UIHelper.ShowMessage("MSG_Info_SaveAndExist", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // The save handler is called directly with null arguments, which it never
                    // reads.
                    tbiSave_ItemClick(null, null);
                }
            }
            catch (Exception exp)
            {
                Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
            }
        }
        private void bbiExit_ItemClick(object sender, ItemClickEventArgs e)
        {
            Close();
        }
        private void bbiAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                frmAbout frm = new frmAbout();
                frm.ShowDialog();
            }
            catch (Exception exp)
            {
                Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        private void bliSkins_ListItemClick(object sender, ListItemClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The index is stored in the config before it is applied. The next save of Config
                // and the next InitControl then reuse it through LoadSkins.
                GlobalVariables.Config.SkinIndex = e.Index;
                LoadSkins(e.Index);
            }
            catch (Exception exp)
            {
                Gartatia.Util.Logger.Logger.Log.Write(Severity.Warning, exp.ToString());
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }
        private void tbiSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The steps run in order: project, then strength curves, then config. An exception
                // in an earlier step skips the later ones and shows the failure message.
                GetProjectFromUI().Save();

                //Save StrengthCurves
                StrengthCurve.Save(GetCurvesFromUI());

                GlobalVariables.Config.Save();
                UIHelper.ShowMessage("MSG_Info_SaveSuccess");
            }
            catch (Exception exp)
            {
                Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
                UIHelper.ShowMessage(UIHelper.LocalizeString("MSG_Info_SaveFail") + exp.Message, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        private void tbiSaveAs_ItemClick(object sender, ItemClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Building the project posts pending edits and renumbers the part tree before the
                // dialog opens, so a cancelled Save As still leaves the renumbered IDs in place.
                Project project = GetProjectFromUI();
                dlgSave.Filter ="Xml File(*.xml)|";
                dlgSave.DefaultExt = "xml";
                // Proposes the last opened file name when there is one, else the project's default
                // name. Example: after Open of a file, Save As suggests that same path.
                dlgSave.FileName = string.IsNullOrEmpty(GlobalVariables.Config.LastSavedFileName)?project.GetDefaultFileName():GlobalVariables.Config.LastSavedFileName;

                if (dlgSave.ShowDialog() == DialogResult.OK)
                {
                    // Only the project goes to the chosen file. Strength curves are not saved
                    // here, and LastSavedFileName is not updated.
                    project.Save(dlgSave.FileName);
                    GlobalVariables.Config.Save();
                    UIHelper.ShowMessage("MSG_Info_SaveSuccess");
                }
            }
            catch (Exception exp)
            {
                Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
                UIHelper.ShowMessage(UIHelper.LocalizeString("MSG_Info_SaveFail") + exp.Message, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        
        //tcMain_SelectedPageChanging
        private void tcMain_SelectedPageChanging(object sender, TabPageChangingEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (e.Page.Name == tpSystemSetting.Name)
                {
                }
                
                else if (e.Page.Name == tpRebound.Name)
                {
                    
                    
                }
                else if (e.Page.Name == tpStrengthCurve.Name)
                {
                    
                }


            }
            catch (Exception exp)
            {
                Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void gvRebounds_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // A new rebound row is linked to the current measure only when that measure
                // already has a positive Id. Otherwise MeasureId keeps whatever the grid's new row
                // started with.
                if (GlobalVariables.CurrentPartTree != null && GlobalVariables.CurrentPartTree.Measure != null && GlobalVariables.CurrentPartTree.Measure.Id>0)
                {
                    gvRebounds.SetFocusedRowCellValue("MeasureId", GlobalVariables.CurrentPartTree.Measure.Id);
                }
            }
            catch (Exception exp)
            {
                Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void tbiDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Tabs are compared by Name. Only the Rebound tab deletes anything: the selected
                // rows, after confirmation. The curve tab shows an information message.
                if (tcMain.SelectedTabPage.Name == tpRebound.Name)
                {
                    if (gvRebounds.SelectedRowsCount > 0)
                    {
                        if (UIHelper.ShowMessage("MSG_Info_DeleteMeasure", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            // Removing the rows from the grid changes the bound MeasureDetail
                            // list. The change becomes part of the measure the next time
                            // GetMeasureFromUI reads that list.
                            gvRebounds.DeleteSelectedRows();
                        }
                    }
                }
                else if (tcMain.SelectedTabPage.Name == tpStrengthCurve.Name)
                {
                    UIHelper.ShowMessage("MSG_Info_DeleteStrength");
                }
                else if (tcMain.SelectedTabPage.Name == tpStatisticReport.Name)
                {
                    
                }

            }
            catch (Exception exp)
            {
                Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
                UIHelper.ShowMessage(UIHelper.LocalizeString("MSG_Info_DeleteFail") + exp.Message, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        private void tbiConnect_ItemClick(object sender, ItemClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // A true result switches the toolbar to the connected state. False keeps it
                // disconnected with a warning. An exception shows the error message and leaves the
                // buttons as they were.
                if (RebounderBLL.Connect())
                {
                    // Refreshed first so the status bar shows the model and serial number reported
                    // by the connection.
                    RefreshStatusBar();
                    tbiConnect.Enabled = false;
                    tbiDisconnect.Enabled = true;
                    tbiImport.Enabled = true;

                    tbiWriteCurve.Enabled = true;
                    tbiReadCurve.Enabled = true;

                    // Rebinds the curve grid so its columns and curve-type selector match the
                    // model of the instrument just connected.
                    BindingStrengthCurve();
                    UIHelper.ShowMessage("MSG_Info_ConnectSuccess");

                }
                else
                {
                    tbiConnect.Enabled = true;
                    tbiDisconnect.Enabled = false;
                    tbiImport.Enabled = false;

                    tbiWriteCurve.Enabled = false;
                    tbiReadCurve.Enabled = false;

                    UIHelper.ShowMessage("MSG_Info_ConnectFail", MessageBoxIcon.Warning);

                }

            }
            catch (Exception exp)
            {
                Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
                UIHelper.ShowMessage(UIHelper.LocalizeString("MSG_Error_ConnectFail") + exp.Message, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        private void tbiDisconnect_ItemClick(object sender, ItemClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The UI is reset only after Disconnect returns. If it throws, the exception is
                // logged and the buttons stay in their connected state.
                RebounderBLL.Disconnect();

                RefreshStatusBar();

                // The curve-type selector is shown only for the HT225D model in
                // BindingStrengthCurve. It is hidden here so it never outlives the connection.
                cboCurveType.Visible = false;
                lblCurveType.Visible = false;

                tbiConnect.Enabled = true;
                tbiDisconnect.Enabled = false;
                tbiImport.Enabled = false;

                tbiWriteCurve.Enabled = false;
                tbiReadCurve.Enabled = false;

                UIHelper.ShowMessage("MSG_Info_DisconnectSuccess");
            }
            catch (Exception exp)
            {
                Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        private void tbiImport_ItemClick(object sender, ItemClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The button is disabled while the dialog and import run, so it can't be started
                // again. The finally block turns it back on whatever the outcome.
                tbiImport.Enabled = false;
                Project project = GetProjectFromUI();
                frmImportPart frmSelectParts = new frmImportPart();
                if (frmSelectParts.ShowDialog() == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // An OK with nothing selected still reports success, and no parts are
                    // imported.
                    if (frmSelectParts.SelectedParts != null && frmSelectParts.SelectedParts.Count > 0)
                    {
                        // The project comes from GetProjectFromUI, so unsaved edits and renumbered
                        // IDs are part of what the import extends.
                        RebounderBLL.ImportParts(project, frmSelectParts.SelectedParts, GetParentNodeId(project));
                    }
                    UIHelper.ShowMessage("MSG_Info_ImportSuccess");
                }
                // The tree is rebound even when the dialog is cancelled, so it reflects the
                // renumbered IDs from GetProjectFromUI.
                BindingPartTree(project);
            }
            catch (Exception exp)
            {
                Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
                UIHelper.ShowMessage(UIHelper.LocalizeString("MSG_Error_ImportFail") + exp.Message, MessageBoxIcon.Error);
            }
            finally
            {
                tbiImport.Enabled = true;
                Cursor.Current = Cursors.Default;
            }
        }

        private void vgcProjects_DoubleClick(object sender, EventArgs e)
        {
            // Double-clicking the project grid only switches to the Rebound tab.
            tcMain.SelectedTabPage = tpRebound;
        }

        private void tbiAddPart_ItemClick(object sender, ItemClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The new node gets a localized default name and, when the current project is
                // already stored (Id > 0), that project's Id.
                PartTree newTree = new PartTree();
                newTree.Name = UIHelper.LocalizeString("New Part");

                if (GlobalVariables.CurrentProject.Id > 0)
                    newTree.ProjectId = GlobalVariables.CurrentProject.Id;
                if (treParts.FocusedNode != null)
                {
                    // When the focused record has a positive ID, the new node becomes its child.
                    // Otherwise the else branch copies the project Id onto the focused record and
                    // still uses its ID as the parent.
                    PartTree parentNode = treParts.GetDataRecordByNode(treParts.FocusedNode) as PartTree;
                    if (parentNode != null && parentNode.ID!=null && parentNode.ID > 0)
                    {
                        newTree.ParentID = parentNode.ID;
                    }
                    else
                    {
                        if (GlobalVariables.CurrentProject.Id > 0)
                            parentNode.ProjectId = GlobalVariables.CurrentProject.Id;
                        

                        newTree.ParentID = parentNode.ID;

                    }
                }
                // A null ProjectId becomes 0, so an unsaved project gives new nodes ProjectId 0.
                newTree.ProjectId = newTree.ProjectId ?? 0;
                
                // The tree's data source is the BindingList set by BindingPartTree. Adding to it
                // makes the node appear without rebinding.
                BindingList<PartTree> bs =
                treParts.DataSource as BindingList<PartTree>;
                bs.Add(newTree);
            
                // This is a provisional ID one above the highest in the list, so it stays unique
                // after deletions. ResetPartTreeIds replaces it on the next save.
                newTree.ID = bs.Max(t => t.ID) + 1;
                // Assigning the same list again makes the tree rebuild its nodes with the new ID
                // and ParentID, which are set after the add.
                treParts.DataSource = bs;
                
                if(treParts.FocusedNode != null)
                {
                    // The focused parent is expanded so the new child is visible.
                    treParts.FocusedNode.ExpandAll();
                }
                
                
                // Success is written only to the log, with no message box. Failures are logged
                // too, and the user sees nothing.
                Gartatia.Util.Logger.Logger.Log.Write(Gartatia.Util.Logger.Severity.Information, UIHelper.LocalizeString("MSG_Info_AddPartSuccess"));
            }
            catch (Exception exp)
            {
                Gartatia.Util.Logger.Logger.Log.Write(Gartatia.Util.Logger.Severity.Error, exp.ToString());
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        private void treParts_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Before the focus moves, whatever is on screen is stored into the node being
                // left. Without this step, edits to that measure would be lost when BindingMeasure
                // replaces the grids' data.
                AssociateMeasureToPartTree(e.OldNode);
                if (treParts.FocusedNode != null)
                {
                    // The add and delete buttons follow whether a node is focused. With no focus,
                    // both are disabled.
                    tbiAddPart.Enabled = true;
                    tbiDeletePart.Enabled = true;
                    
                    PartTree currentTree = treParts.GetDataRecordByNode(treParts.FocusedNode) as PartTree;
                    if (currentTree != null)
                    {
                        // CurrentPartTree is set before BindingMeasure, so gvRebounds_InitNewRow
                        // sees the newly focused node's measure.
                        GlobalVariables.CurrentPartTree = currentTree;
                        BindingMeasure(currentTree);
                    }
                }
                else
                {
                    tbiAddPart.Enabled = false;
                    tbiDeletePart.Enabled = false;
                }

            }
            catch (Exception exp)
            {
                Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }
        /// <summary>
        /// Deletes a node's subtree depth first, then the node itself.
        /// </summary>
        private void DeletePartTree(TreeListNode node)
        {
            if (node == null)
                return;
            if (node.HasChildren)
            {
                // Children are visited from last to first, so deleting one does not shift the
                // positions of those still to be visited.
                for (int countIndex = node.Nodes.Count - 1; countIndex >= 0; countIndex--)
                {
                    DeletePartTree(node.Nodes[countIndex]);
                }
            }
            PartTree oldTree = treParts.GetDataRecordByNode(node) as PartTree;
            // A record with ParentID 0 is never deleted. Deleting a root therefore removes all its
            // descendants but keeps the root itself.
            if (oldTree != null && oldTree.ParentID != 0)
            {
                treParts.DeleteNode(node);
            }                  
            
        }
        private void tbiDeletePart_ItemClick(object sender, ItemClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (treParts.FocusedNode != null)
                {
                    // Needs a focused node and a Yes answer. Everything under the focused node is
                    // then removed.
                    if (UIHelper.ShowMessage("MSG_Info_DeletePart", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        DeletePartTree(treParts.FocusedNode);
                    }
                }

            }
            catch (Exception exp)
            {
                Gartatia.Util.Logger.Logger.Log.Write(Gartatia.Util.Logger.Severity.Error, exp.ToString());

            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        private void tbiReadCurve_ItemClick(object sender, ItemClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The button is disabled during the read and turned back on in finally, even after
                // a failure.
                tbiReadCurve.Enabled = false;
                BindingList<StrengthCurve> curves = gcStrengthCurves.DataSource as BindingList<StrengthCurve>;
                Cursor.Current = Cursors.WaitCursor;
                // The progress bar is reset and shown before the BLL call receives it. The
                // designer gives it a Maximum of 200.
                barProgress.Position = 0;
                barProgress.Visible = true;
                // Sends the grid's current curves and the selected curve type (-1 when nothing is
                // chosen) to the instrument read. The returned list is then rebound, which also
                // resets column layout and captions.
                BindingStrengthCurve(RebounderBLL.ReadCurve(curves, cboCurveType.SelectedIndex, barProgress));
                UIHelper.ShowMessage("MSG_Info_ReadCurveSuccess");
                gvStrengthCurves.RefreshData();

            }
            catch (Exception exp)
            {
                Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
                UIHelper.ShowMessage(UIHelper.LocalizeString("MSG_Error_ReadCurveFail") + exp.Message, MessageBoxIcon.Error);
            }
            finally
            {
                tbiReadCurve.Enabled = true;
                Cursor.Current = Cursors.Default;
                barProgress.Visible = false;
            }
        }
        private void tbiWriteCurve_ItemClick(object sender, ItemClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                tbiWriteCurve.Enabled = false;
                // PostEditor and UpdateCurrentRow commit a cell still being edited into the bound
                // list. Otherwise the last edit would be missing from what is written to the
                // instrument.
                gvStrengthCurves.PostEditor();
                gvStrengthCurves.UpdateCurrentRow();
                BindingList<StrengthCurve> curves = gcStrengthCurves.DataSource as BindingList<StrengthCurve>;
                barProgress.Position = 0;
                barProgress.Visible = true;
                // A false result is a warning, while an exception is an error message. In both
                // cases finally re-enables the button and hides the progress bar.
                if (RebounderBLL.WriteCurve(curves, cboCurveType.SelectedIndex, barProgress))
                    UIHelper.ShowMessage("MSG_Info_WriteCurveSuccess");
                else
                    UIHelper.ShowMessage("MSG_Info_WriteCurveFail", MessageBoxIcon.Warning);

            }
            catch (Exception exp)
            {
                Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
                UIHelper.ShowMessage(UIHelper.LocalizeString("MSG_Error_WriteCurveFail") + exp.Message, MessageBoxIcon.Error);
            }
            finally
            {
                tbiWriteCurve.Enabled = true;
                Cursor.Current = Cursors.Default;
                barProgress.Visible = false;
            }
        }
        private void tbiExportCurve_ItemClick(object sender, ItemClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The save dialog is shared with Save As, so filter, extension and file name are
                // set anew on each use.
                dlgSave.Filter = "Excel File(*.xls)|";
                dlgSave.DefaultExt = "xls";
                dlgSave.FileName = "StrengthCurve.xls";

                if (dlgSave.ShowDialog() == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    
                    // Exports the grid view as displayed, so the file uses the current columns and
                    // captions.
                    gvStrengthCurves.ExportToXls(dlgSave.FileName);
                    Gartatia.Util.Logger.Logger.Log.Write(Gartatia.Util.Logger.Severity.Information,UIHelper.LocalizeString("MSG_Info_ExportCurve")+dlgSave.FileName);
                }
            }
            catch (Exception exp)
            {
                Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        private void tbiImportCurve_ItemClick(object sender, ItemClickEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // dlgOpen is shared with Open, which sets its filter to xml. After an Open, this
                // dialog keeps that filter; the designer's default extension is xls.
                if (dlgOpen.ShowDialog() == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    BindingList<StrengthCurve> curves = gcStrengthCurves.DataSource as BindingList<StrengthCurve>;
                    // Passes the captions of the visible curve columns, in collection order, along
                    // with the bound curve list. The grid is refreshed only when the import
                    // reports success.
                    if (RebounderBLL.ImportCurve(dlgOpen.FileName, GetColumnNames(gvStrengthCurves), curves))
                    {
                        UIHelper.ShowMessage("MSG_Info_ImportCurveSuccess");
                        gvStrengthCurves.RefreshData();
                    }
                }
            }
            catch (Exception exp)
            {
                Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void tbiPrint_ItemClick(object sender, ItemClickEventArgs e)
        {

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Printing needs a focused node whose record has a measure. The project is still
                // built first, which posts edits and renumbers tree IDs.
                if (treParts.FocusedNode != null)
                {
                    PartTree treeNode = treParts.GetDataRecordByNode(treParts.FocusedNode) as PartTree;
                    Project project = GetProjectFromUI();
                    if (treeNode != null && treeNode.Measure != null)
                    {
                        RebounderBLL.PrintPreview(project, treeNode);
                    }
                }
            }
            catch (Exception exp)
            {
                Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
                // Only exceptions whose message names the Excel interop assembly reach the user.
                // All other print failures are only logged.
                if (exp.Message.Contains("Microsoft.Office.Interop.Excel"))
                {
                    UIHelper.ShowMessage(UIHelper.LocalizeString("MSG_Error_Excel")+" \n"+ exp.Message, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void cboCurveType_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Changing the curve type reloads the curve list for that type from RebounderBLL,
                // replacing what the grid showed.
                BindingStrengthCurve();
            }
            catch (Exception exp)
            {
                Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }
        #endregion

		private void bliLanguages_ListItemClick(object sender, ListItemClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// Layout is suspended while captions change, and finally resumes it with a layout
				// pass even if localization fails.
				SuspendLayout();
				string culture = "en-US";
				// The clicked list position is compared with the hash codes of the Languages
				// members. Any position that matches neither Chinese nor German falls back to
				// en-US.
				if (e.Index == Languages.Chinese.GetHashCode())
				{
					culture = "zh-CN";
				}
				else if (e.Index == Languages.German.GetHashCode())
				{
					culture = "de-DE";
				}
				else
				{
					culture = "en-US";
				}
				// The UI culture of the current thread is changed before Localize runs, so the
				// strings that follow are looked up in the new culture.
				System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(culture);
				// Saving the choice has its own try, so a config that can't be saved still lets
				// the screen switch language.
				try
				{
					Model.GlobalVariables.Config.Language = culture;
					Model.GlobalVariables.Config.Save();
				}
				catch (Exception exp)
				{
					Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
				}
				Localize();
				// Cached editors are discarded, so later bindings build them anew under the new
				// culture.
				BindingControlFactory.ClearCache();
			}
			catch (Exception exp)
			{
				Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
			}
			finally
			{
				ResumeLayout(true);
				Cursor.Current = Cursors.Default;
			}
		}

		private void tbiNew_ItemClick(object sender, ItemClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// New discards all grid and tree bindings, forgets the last file name and reloads
				// the project from Project.Load().
				ClearControl();
			}
			catch (Exception exp)
			{
				Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		private void tbiOpen_ItemClick(object sender, ItemClickEventArgs e)
		{
			Cursor.Current = Cursors.WaitCursor;
            try
            {
                dlgOpen.Filter ="Xml File(*.xml)|";
                dlgOpen.DefaultExt = "xml";
                dlgOpen.InitialDirectory = GlobalVariables.ApplicationFolder;
                if (dlgOpen.ShowDialog() == DialogResult.OK)
                {
                    // The file is loaded and bound before its name is remembered, so a failed load
                    // keeps the previous LastSavedFileName.
                    LoadData(Project.Load(dlgOpen.FileName));
                    GlobalVariables.Config.LastSavedFileName = dlgOpen.FileName;
                }
            }
			catch (Exception exp)
			{
				Gartatia.Util.Logger.Logger.Log.Write(Severity.Error, exp.ToString());
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		#region Show status bar
		/// <summary>
		/// The three check items under the Windows menu drive the docked panels' visibility:
		/// checked shows a panel, unchecked hides it.
		/// </summary>
		private void bciShowNavigateBar_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			if (bciShowNavigateBar.Checked)
			{
				dpNavigate.Visibility = DockVisibility.Visible;
			}
			else
			{
				dpNavigate.Visibility = DockVisibility.Hidden;
			}
		}
		private void bciShowInformationBar_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			if (bciShowInformationBar.Checked)
			{
				dpInformation.Visibility = DockVisibility.Visible;
			}
			else
			{
				dpInformation.Visibility = DockVisibility.Hidden;
			}
		}
		private void bciShowSummaryBar_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			if (bciShowSummaryBar.Checked)
			{
				dpSummary.Visibility = DockVisibility.Visible;
			}
			else
			{
				dpSummary.Visibility = DockVisibility.Hidden;
			}
		}
		private void dpNavigate_ClosedPanel(object sender, DockPanelEventArgs e)
		{
			// Closing a panel from its caption unchecks its menu item. That runs the
			// CheckedChanged handler, which sets Hidden, so the item and the panel stay in step.
			bciShowNavigateBar.Checked = false;
		}

		private void dpSummary_ClosedPanel(object sender, DockPanelEventArgs e)
		{
			bciShowSummaryBar.Checked = false;
		}

		private void dpInformation_ClosedPanel(object sender, DockPanelEventArgs e)
		{
			bciShowInformationBar.Checked = false;
		}
        
		#endregion

		private void InitControl()
		{
            // The list order fixes the indices that bliLanguages_ListItemClick receives: 0 for the
            // first string, 1 for the second.
            bliLanguages.Strings.Add(UIHelper.LocalizeString("Languages_en"));
            bliLanguages.Strings.Add(UIHelper.LocalizeString("Languages_zh_Hans"));
            
			// Skins are applied before the grids are set up and localized, so those controls are
			// drawn with the saved look.
			LoadSkins(GlobalVariables.Config.SkinIndex);
			InitControlProperty();
			UIHelper.InitGridView(gvRebounds);
			UIHelper.InitGridView(gvStrengthCurves);
			Localize();
		}

		/// <summary>
		/// Indices 0 to 3 select the skin of that name from the bliSkins list in the designer. 4
		/// switches to the Office2003 style and 5 to Style3D. Any other value above 5 only updates
		/// the list's check mark.
		/// </summary>
		private void LoadSkins(int iIndex)
		{
			try
			{
				if (iIndex < 4)
				{
					DefaultLookAndFeel.LookAndFeel.Style = LookAndFeelStyle.Skin;
					DefaultLookAndFeel.LookAndFeel.SkinName = bliSkins.Strings[iIndex];
				}
				else if (iIndex == 4)
				{
					DefaultLookAndFeel.LookAndFeel.Style = LookAndFeelStyle.Office2003;
				}
				else if (iIndex == 5)
				{
					DefaultLookAndFeel.LookAndFeel.Style = LookAndFeelStyle.Style3D;
				}
				// Moves the check mark in the skins list to the applied index.
				bliSkins.DataIndex = iIndex;
			}
			catch (Exception exp)
			{
				Gartatia.Util.Logger.Logger.Log.Write(Severity.Warning, exp.ToString());
			}
		}
		private void InitControlProperty()
		{
            // The statistic report tab is hidden and the Rebound tab opens first, overriding the
            // designer's selection of the settings tab.
            tpStatisticReport.PageVisible = false;
            
            tcMain.SelectedTabPage = tpRebound;
			// Status items get a fixed width of 150 instead of sizing to their text, so the bar
			// stays steady when captions change language.
			bsiConnectionStatus.AutoSize = BarStaticItemSize.None;
			bsiInstrumentModel.AutoSize = BarStaticItemSize.None;
			bsiSerialNumber.AutoSize = BarStaticItemSize.None;
			bsiPartCount.AutoSize = BarStaticItemSize.None;
			bsiFunction.AutoSize = BarStaticItemSize.None;

			bsiConnectionStatus.Width = 150;
			bsiInstrumentModel.Width = 150;
			bsiSerialNumber.Width = 150;
			bsiPartCount.Width = 150;
			bsiFunction.Width = 150;

			// Starts in the disconnected state: only Connect is enabled until tbiConnect_ItemClick
			// succeeds.
			tbiConnect.Enabled = true;
			tbiDisconnect.Enabled = false;
			tbiImport.Enabled = false;
			tbiWriteCurve.Enabled = false;
			tbiReadCurve.Enabled = false;

			// Blanking the group panel text clears the hint shown above the curve grid.
			gvStrengthCurves.GroupPanelText = "";
			gvRebounds.OptionsView.ColumnAutoWidth = false;

			//for project Information style
			vgcProjects.LayoutStyle = LayoutViewStyle.SingleRecordView;
		}
        private void Localize()
        {
            // The form and bar items are localized first. The data controls follow, each keyed by
            // this form's Name.
            UIHelper.Localize(this);
            UIHelper.Localize(barManager);
            UIHelper.Localize(vgcProjects,Name);
            UIHelper.Localize(gvRebounds,Name);
            UIHelper.Localize(gvStrengthCurves,Name);
            UIHelper.Localize(vgcItems,Name);
            UIHelper.Localize(treParts,Name);
            
            InitToolTip();
            // The status bar is rebuilt so its prefixes such as Status: and Model: follow the
            // current language.
            RefreshStatusBar();
            if (GlobalVariables.Config.IsStandardVersion)
            {
                bsiCopyRight.Caption = string.Empty;
            }
        }
        private void RefreshStatusBar()
        {
            string connectionStatus = UIHelper.LocalizeString("Disconnect");
			// The bar shows Connected only when instrument info exists and carries a non-empty
			// model. Otherwise it shows Disconnect.
			if (GlobalVariables.CurrentInstrumentInfo != null && !string.IsNullOrEmpty(GlobalVariables.CurrentInstrumentInfo.InstrumentModel)) connectionStatus = UIHelper.LocalizeString("Connected");
            bsiConnectionStatus.Caption = UIHelper.LocalizeString("Status:") + connectionStatus;
            bsiInstrumentModel.Caption = UIHelper.LocalizeString("Model:") +GlobalVariables.CurrentInstrumentInfo.InstrumentModel ;
            bsiSerialNumber.Caption = UIHelper.LocalizeString("Serial Number:") + GlobalVariables.CurrentInstrumentInfo.SerialNumber;
            bsiPartCount.Caption = UIHelper.LocalizeString("Part Count:") + GlobalVariables.CurrentInstrumentInfo.PartCount;
            bsiFunction.Caption = UIHelper.LocalizeString("Project:") + GlobalVariables.CurrentProject.Name;
            if (GlobalVariables.Config.IsStandardVersion)
            {
                bsiCopyRight.Caption = string.Empty;
            }
            else
            {
                bsiCopyRight.Caption = UIHelper.LocalizeString("CopyRight: WelreTor");
            }

        }
        private void InitToolTip()
        {
            // Each toolbar button gets its tooltip from a resource key, so InitToolTip is run
            // again on each language change through Localize.
            UIHelper.SetToolTip(tbiSave,"frmContainer_tbiSave_Tooltip");
            UIHelper.SetToolTip(tbiPrint,"frmContainer_tbiPrint_Tooltip");
            UIHelper.SetToolTip(tbiDelete,"frmContainer_tbiDelete_Tooltip");

            UIHelper.SetToolTip(tbiAddPart,"frmContainer_tbiAddPart_Tooltip");
            UIHelper.SetToolTip(tbiDeletePart,"frmContainer_tbiDeletePart_Tooltip");

            UIHelper.SetToolTip(tbiConnect,"frmContainer_tbiConnect_Tooltip");
            UIHelper.SetToolTip(tbiDisconnect,"frmContainer_tbiDisconnect_Tooltip");

            UIHelper.SetToolTip(tbiImport,"frmContainer_tbiImport_Tooltip");

            UIHelper.SetToolTip(tbiImportCurve, "frmContainer_tbiImportCurve_Tooltip");
            UIHelper.SetToolTip(tbiExportCurve, "frmContainer_tbiExportCurve_Tooltip");
            UIHelper.SetToolTip(tbiReadCurve, "frmContainer_tbiReadCurve_Tooltip");
            UIHelper.SetToolTip(tbiWriteCurve, "frmContainer_tbiWriteCurve_Tooltip");
        }
        
        private void LoadData()
        {
            // Loads the project Project.Load() returns when called without a file name.
            LoadData(Project.Load());
        }
		private void LoadData(Project project)
        {
			// The project is wrapped in a one-item binding list, because the vertical grid shows a
			// list of records.
			BindingProjects(UIHelper.ObjectToBindingList<Project>(project));
            
            BindingPartTree(project);

            cboCurveType.Properties.Items.Clear();
            // The curve types are rebuilt from the CurveType enum names in declaration order. The
            // third one (index 2) is then preselected when there are more than two.
            foreach(string curve in Enum.GetNames(typeof(CurveType)))
            {
                cboCurveType.Properties.Items.Add(curve);
            }
            if(cboCurveType.Properties.Items.Count>2)
            {
                cboCurveType.SelectedIndex = 2;
            }
            // Curves are bound after the selector is filled, so BindingStrengthCurve reads a valid
            // SelectedIndex.
            BindingStrengthCurve();
			// CurrentProject is set last. Handlers raised while binding, such as the tree's focus
			// change, still see the previous project.
			GlobalVariables.CurrentProject = project;
            
        }
        

		

        private void BindingProjects(BindingList<Project>  projects)
        {
            vgcProjects.DataSource = projects;

            // Only the columns UIHelper chooses for Project are shown, and they are localized
            // under this form's Name.
            UIHelper.SetVisibleColumns(vgcProjects, typeof(Project));
			UIHelper.Localize(vgcProjects,Name);
        }
        
		public void BindingPartTree(Project project)
		{
			// An empty project gets one root node with ID 1 and ParentID 0, named after the
			// project. The tree and later imports then always have a node to attach to.
			if (project.PartTrees.Count == 0)
			{
				PartTree tree = new PartTree();
				tree.ProjectId = project.Id;
				tree.ID = 1;
				tree.ParentID = 0;
				tree.Name = project.Name;
				project.PartTrees.Add(tree);
			}
			treParts.DataSource = UIHelper.ToBindingList<PartTree>(project.PartTrees);
			treParts.ExpandAll();
			// Every tree column except Name is hidden, so IDs and links stay in the records but
			// out of sight.
			foreach (DevExpress.XtraTreeList.Columns.TreeListColumn column in treParts.Columns)
			{
				switch (column.FieldName)
				{
					case "Name":
						column.Visible = true;
						break;
					default:
						column.Visible = false;
						break;
				}
			}
			// The first root is focused when nothing is focused. That raises FocusedNodeChanged,
			// which binds its measure.
			if (treParts.FocusedNode == null && treParts.Nodes.Count > 0)
			{
				treParts.FocusedNode = treParts.Nodes[0];
			}
			UIHelper.Localize(treParts, Name);
			
		}
        private void BindingStrengthCurve()
        {
            // Only the HT225D model shows the curve-type selector. The selected type, or 2 when
            // none is selected, chooses the curve list. Other models pass null and hide the
            // selector.
            if (GlobalVariables.CurrentInstrumentInfo.InstrumentModel == InstrumentModel.HT225D.ToString())
            {
                cboCurveType.Visible = true;
                lblCurveType.Visible = true;
                BindingStrengthCurve(
                    RebounderBLL.GetCurveBindingList(
                    RebounderBLL.GetCurrentInstrumentModel(),
                    cboCurveType.SelectedIndex < 0 ?
                    2 :
                    cboCurveType.SelectedIndex)
                );
            }
            else
            {
                cboCurveType.Visible = false;
                lblCurveType.Visible = false;
                BindingStrengthCurve(
                    RebounderBLL.GetCurveBindingList(
                    RebounderBLL.GetCurrentInstrumentModel(),
                    null)
                );
            }
        }
        /// <summary>
        /// Binds a curve list and sets up the grid columns for the model of the first curve.
        /// </summary>
        private void BindingStrengthCurve(BindingList<StrengthCurve> curves)
        {
            gcStrengthCurves.DataSource = UIHelper.ToBindingList<StrengthCurve>(curves);
            UIHelper.SetVisibleColumns(gvStrengthCurves, typeof(StrengthCurve));
            // The Rebound column is read-only. The model and type columns stay hidden because one
            // binding holds curves of a single model.
            gvStrengthCurves.Columns.ColumnByFieldName("Rebound").OptionsColumn.AllowEdit = false;
            gvStrengthCurves.Columns.ColumnByFieldName("InstrumentModel").Visible = false;
            gvStrengthCurves.Columns.ColumnByFieldName("CurveType").Visible = false;
            UIHelper.Localize(gvStrengthCurves, Name);

            // HT75D is the default when the list is null or empty, or when the first curve has no
            // model. The six-column layout below is then used.
            string model = InstrumentModel.HT75D.ToString();
            if(curves != null && curves.Count > 0 && !string.IsNullOrEmpty(curves[0].InstrumentModel))
            {
                model = curves[0].InstrumentModel;
            }
            
            if (model == InstrumentModel.HT225D.ToString())
            {
                // HT225D shows Curve1 to Curve13 with captions in 0.5 mm steps: (i-1)*0.5
                // formatted with one decimal. For example i=1 gives 0.0mm and i=13 gives 6.0mm.
                // VisibleIndex i+1 places them after the columns in front.
                for (int i = 1; i <= 13; ++i)
                {
                    GridColumn column = gvStrengthCurves.Columns.ColumnByFieldName("Curve" + i.ToString());
                    if (column != null)
                    {
                        column.VisibleIndex = i+1;
                        column.Visible = true;
                        column.Caption = ((i - 1) * 0.5).ToString("n1") + "mm";
                    }
                }
                for (int i = 14; i <= 19; ++i)
                {
                    gvStrengthCurves.Columns.ColumnByFieldName("Curve" + i.ToString()).Visible = false;
                }
            }
            else if (model == InstrumentModel.HT20D.ToString())
            {
                // HT20D shows all nineteen curve columns, captioned T1 to T19.
                for (int i = 1; i <= 19; ++i)
                {
                    GridColumn column = gvStrengthCurves.Columns.ColumnByFieldName("Curve" + i.ToString());
                    if (column != null)
                    {
                        column.VisibleIndex = i+1;
                        column.Visible = true;
                        column.Caption = "T" + i.ToString();
                    }
                }

            }
            else
            {
                // Every other model shows Curve1 to Curve6 as M1 to M6 and hides Curve7 to
                // Curve19.
                for (int i = 1; i <= 6; ++i)
                {
                    GridColumn column = gvStrengthCurves.Columns.ColumnByFieldName("Curve" + i.ToString());
                    if (column != null)
                    {
                        column.VisibleIndex = i+1;
                        column.Visible = true;
                        column.Caption = "M" + i.ToString();
                    }

                }
                for (int i = 7; i <= 19; ++i)
                {
                    gvStrengthCurves.Columns.ColumnByFieldName("Curve" + i.ToString()).Visible = false;
                }
            }
        }
        
        public void BindingMeasure(PartTree tree)
        {
            if (tree == null)
                return;
            // Each model binds other lookup tables to the same fields, so the cached editors are
            // built anew.
            BindingControlFactory.ClearCache();
			// The measure is linked before binding when it is not linked yet. The null check on
			// tree covers only the tree, and tree.Measure is used as it is.
			if (!tree.Measure.Linked) tree.Measure.Link();
            // The single measure is wrapped in a one-item binding list for the vertical grid.
            vgcItems.DataSource = UIHelper.ObjectToBindingList<Measure>(tree.Measure);
            UIHelper.SetVisibleColumns(vgcItems, typeof(Measure));
            UIHelper.Localize(vgcItems, Name);
            // Internal fields are hidden so the user sees only measurement values.
            if(vgcItems.Rows.GetRowByFieldName("PartTreeID") != null)
            {
                vgcItems.Rows.GetRowByFieldName("PartTreeID").Visible = false ;
            }
				// The model decides the captions and what feeds the MortarType row. HT20D shows
				// that row with the mortar-type lookup. All other models hide it and bind the
				// curve-type lookup. Models other than HT225D, HT20D and HT75W caption
				// CompressiveStrength as Avg Grade.
				if (tree.Measure.InstrumentModel == InstrumentModel.HT225D.ToString())
            {
                vgcItems.Rows.GetRowByFieldName("CompressiveStrength").Properties.Caption = UIHelper.LocalizeString("Compressive Strength");
                vgcItems.Rows.GetRowByFieldName("StandardDeviation").Properties.Caption = UIHelper.LocalizeString("Standard Deviation");
                vgcItems.Rows.GetRowByFieldName("MortarType").Visible = false;
                BindingControlFactory.CreateBindingLookupTable(vgcItems, vgcItems.Rows.GetRowByFieldName("MortarType"), GlobalVariables.LookupTables.CurveType);
            }
				else if (tree.Measure.InstrumentModel == InstrumentModel.HT20D.ToString())
            {
                vgcItems.Rows.GetRowByFieldName("CompressiveStrength").Properties.Caption = UIHelper.LocalizeString("Compressive Strength");
                vgcItems.Rows.GetRowByFieldName("StandardDeviation").Properties.Caption = UIHelper.LocalizeString("Standard Deviation");
                vgcItems.Rows.GetRowByFieldName("MortarType").Visible = true;
                BindingControlFactory.CreateBindingLookupTable(vgcItems, vgcItems.Rows.GetRowByFieldName("MortarType"), GlobalVariables.LookupTables.MortarType);
            }
				else if (tree.Measure.InstrumentModel == InstrumentModel.HT75W.ToString())
            {
                vgcItems.Rows.GetRowByFieldName("CompressiveStrength").Properties.Caption = UIHelper.LocalizeString("Compressive Strength");
                vgcItems.Rows.GetRowByFieldName("StandardDeviation").Properties.Caption = UIHelper.LocalizeString("Standard Deviation");
                vgcItems.Rows.GetRowByFieldName("MortarType").Visible = false;
                BindingControlFactory.CreateBindingLookupTable(vgcItems, vgcItems.Rows.GetRowByFieldName("MortarType"), GlobalVariables.LookupTables.CurveType);
                
            }
            else
            {
                vgcItems.Rows.GetRowByFieldName("CompressiveStrength").Properties.Caption = UIHelper.LocalizeString("Avg Grade");
                vgcItems.Rows.GetRowByFieldName("StandardDeviation").Properties.Caption = UIHelper.LocalizeString("Standard Deviation");
                vgcItems.Rows.GetRowByFieldName("MortarType").Visible = false;
                BindingControlFactory.CreateBindingLookupTable(vgcItems, vgcItems.Rows.GetRowByFieldName("MortarType"), GlobalVariables.LookupTables.CurveType);
            }
            if (vgcItems.Rows.GetRowByFieldName("LowerRebound") != null)
            {
                vgcItems.Rows.GetRowByFieldName("LowerRebound").Visible = false;
            }
            if (vgcItems.Rows.GetRowByFieldName("Unknown2") != null)
            {
                vgcItems.Rows.GetRowByFieldName("Unknown2").Visible = false;
            }
            if (vgcItems.Rows.GetRowByFieldName("CurrentArea") != null)
            {
                vgcItems.Rows.GetRowByFieldName("CurrentArea").Visible = false;
            }
            if (vgcItems.Rows.GetRowByFieldName("CurrentPart") != null)
            {
                vgcItems.Rows.GetRowByFieldName("CurrentPart").Visible = false;
            }
            if (vgcItems.Rows.GetRowByFieldName("Id") != null)
            {
                vgcItems.Rows.GetRowByFieldName("Id").Visible = false;
            }
            // The rebound rows are bound after the measure grid, because the column set of
            // gvRebounds depends on the measure's model.
            BindingMeasureDetails(tree.Measure);
            // Visible columns get consecutive positions in collection order. For example, visible
            // columns at positions 0, 3 and 7 become 0, 1 and 2, with no gaps left by hidden
            // columns.
            int i = 0;
            foreach (GridColumn column in gvRebounds.Columns)
            {
                if (column.Visible)
                {
                    column.VisibleIndex = i++;
                }
        	}

        }
        
				public void BindingMeasureDetails(Measure measure)
        {
            
            // Binds the measure's rebound rows. SortInfo is cleared so grouping set up for an
            // earlier model does not carry over.
            gcRebounds.DataSource = UIHelper.ToBindingList<MeasureDetail>(measure.MeasureDetails);
            UIHelper.SetVisibleColumns(gvRebounds, typeof(MeasureDetail));
            UIHelper.Localize(gvRebounds, Name);
            gvRebounds.SortInfo.Clear();
            if(gvRebounds.Columns.ColumnByFieldName("Id") != null)
            {
                gvRebounds.Columns.ColumnByFieldName("Id").Visible = false;
            }
            if(gvRebounds.Columns.ColumnByFieldName("MeasureId") != null)
            {
                gvRebounds.Columns.ColumnByFieldName("MeasureId").Visible = false;
            }
            if(measure.MeasureDetails != null && measure.MeasureDetails.Count > 0)
            {
                // Point1 to Point16 are shown according to the first row only: a column appears
                // when that row's value is set. With no rows, their visibility stays as
                // SetVisibleColumns left it.
                gvRebounds.Columns["Point1"].Visible = measure.MeasureDetails[0].Point1.HasValue;
                gvRebounds.Columns["Point2"].Visible = measure.MeasureDetails[0].Point2.HasValue;
                gvRebounds.Columns["Point3"].Visible = measure.MeasureDetails[0].Point3.HasValue;
                gvRebounds.Columns["Point4"].Visible = measure.MeasureDetails[0].Point4.HasValue;
                gvRebounds.Columns["Point5"].Visible = measure.MeasureDetails[0].Point5.HasValue;
                gvRebounds.Columns["Point6"].Visible = measure.MeasureDetails[0].Point6.HasValue;
                gvRebounds.Columns["Point7"].Visible = measure.MeasureDetails[0].Point7.HasValue;
                gvRebounds.Columns["Point8"].Visible = measure.MeasureDetails[0].Point8.HasValue;
                gvRebounds.Columns["Point9"].Visible = measure.MeasureDetails[0].Point9.HasValue;
                gvRebounds.Columns["Point10"].Visible = measure.MeasureDetails[0].Point10.HasValue;
                gvRebounds.Columns["Point11"].Visible = measure.MeasureDetails[0].Point11.HasValue;
                gvRebounds.Columns["Point12"].Visible = measure.MeasureDetails[0].Point12.HasValue;
                gvRebounds.Columns["Point13"].Visible = measure.MeasureDetails[0].Point13.HasValue;
                gvRebounds.Columns["Point14"].Visible = measure.MeasureDetails[0].Point14.HasValue;
                gvRebounds.Columns["Point15"].Visible = measure.MeasureDetails[0].Point15.HasValue;
                gvRebounds.Columns["Point16"].Visible = measure.MeasureDetails[0].Point16.HasValue;
            }

				// HT225D binds lookup editors to PouringSurface, ImpactAngle, CarbonationDepth and
				// Pump and shows all four value columns.
				if (measure.InstrumentModel == InstrumentModel.HT225D.ToString())
            {
                gvRebounds.Columns.ColumnByFieldName("PouringSurface").Caption = UIHelper.LocalizeString("Pouring Surface");
                gvRebounds.Columns.ColumnByFieldName("ImpactAngle").Caption = UIHelper.LocalizeString("Impact Angle");
                gvRebounds.Columns.ColumnByFieldName("CarbonationDepth").Caption = UIHelper.LocalizeString("Carbonation Depth");
                gvRebounds.Columns.ColumnByFieldName("CompressiveStrength").Caption = UIHelper.LocalizeString("Compressive Strength");
                gvRebounds.Columns.ColumnByFieldName("Pump").Caption = UIHelper.LocalizeString("Pump");

                gvRebounds.Columns.ColumnByFieldName("ImpactAngle").Visible = true;
                gvRebounds.Columns.ColumnByFieldName("CarbonationDepth").Visible = true;
                gvRebounds.Columns.ColumnByFieldName("CompressiveStrength").Visible = true;
                gvRebounds.Columns.ColumnByFieldName("Pump").Visible = true;

                BindingControlFactory.CreateBindingLookupTable(gcRebounds, gvRebounds.Columns.ColumnByFieldName("PouringSurface"), GlobalVariables.LookupTables.PouringSurface);
                BindingControlFactory.CreateBindingLookupTable(gcRebounds, gvRebounds.Columns.ColumnByFieldName("ImpactAngle"), GlobalVariables.LookupTables.ImpactAngle);
                BindingControlFactory.CreateBindingLookupTable(gcRebounds, gvRebounds.Columns.ColumnByFieldName("CarbonationDepth"), GlobalVariables.LookupTables.CarbonationDepth, true);
                BindingControlFactory.CreateBindingLookupTable(gcRebounds, gvRebounds.Columns.ColumnByFieldName("Pump"), GlobalVariables.LookupTables.Pump);

            }
				else if (measure.InstrumentModel == InstrumentModel.HT20D.ToString())
            {
                // HT20D gives the first two columns humidity-factor captions and removes their
                // editors, so they take free numeric entry. Carbonation depth uses the range
                // table.
                gvRebounds.Columns.ColumnByFieldName("PouringSurface").Caption = UIHelper.LocalizeString("Strength humidity factor");
                gvRebounds.Columns.ColumnByFieldName("ImpactAngle").Caption = UIHelper.LocalizeString("Rebond humidity factor");
                gvRebounds.Columns.ColumnByFieldName("CarbonationDepth").Caption = UIHelper.LocalizeString("Carbonation Depth");
                gvRebounds.Columns.ColumnByFieldName("CompressiveStrength").Caption = UIHelper.LocalizeString("Compressive Strength");
                gvRebounds.Columns.ColumnByFieldName("Pump").Caption = UIHelper.LocalizeString("Pump");

                gvRebounds.Columns.ColumnByFieldName("ImpactAngle").Visible = true;
                gvRebounds.Columns.ColumnByFieldName("CarbonationDepth").Visible = true;
                gvRebounds.Columns.ColumnByFieldName("CompressiveStrength").Visible = true;
                gvRebounds.Columns.ColumnByFieldName("Pump").Visible = true;

                gvRebounds.Columns.ColumnByFieldName("PouringSurface").ColumnEdit = null;
                gvRebounds.Columns.ColumnByFieldName("ImpactAngle").ColumnEdit = null;
                BindingControlFactory.CreateBindingLookupTable(gcRebounds, gvRebounds.Columns.ColumnByFieldName("CarbonationDepth"), GlobalVariables.LookupTables.CarbonationDepthRange, true);
                BindingControlFactory.CreateBindingLookupTable(gcRebounds, gvRebounds.Columns.ColumnByFieldName("Pump"), GlobalVariables.LookupTables.Pump);


            }
				else if (measure.InstrumentModel == InstrumentModel.HT75W.ToString())
            {
                // HT75W shows only the PouringSurface column, captioned as brick type. Lookups are
                // still bound to the hidden columns, so their editors are ready if the columns are
                // shown.
                gvRebounds.Columns.ColumnByFieldName("PouringSurface").Caption = UIHelper.LocalizeString("Brick Type");

                gvRebounds.Columns.ColumnByFieldName("ImpactAngle").Visible = false;
                gvRebounds.Columns.ColumnByFieldName("CarbonationDepth").Visible = false;
                gvRebounds.Columns.ColumnByFieldName("CompressiveStrength").Visible = false;
                gvRebounds.Columns.ColumnByFieldName("Pump").Visible = false;

                BindingControlFactory.CreateBindingLookupTable(gcRebounds, gvRebounds.Columns.ColumnByFieldName("PouringSurface"), GlobalVariables.LookupTables.BrickType);
                BindingControlFactory.CreateBindingLookupTable(gcRebounds, gvRebounds.Columns.ColumnByFieldName("ImpactAngle"), GlobalVariables.LookupTables.ImpactAngle);
                BindingControlFactory.CreateBindingLookupTable(gcRebounds, gvRebounds.Columns.ColumnByFieldName("CarbonationDepth"), GlobalVariables.LookupTables.PartGrade, true);
                BindingControlFactory.CreateBindingLookupTable(gcRebounds, gvRebounds.Columns.ColumnByFieldName("Pump"), GlobalVariables.LookupTables.Pump);

            }
            else
            {

                gvRebounds.Columns.ColumnByFieldName("PouringSurface").Caption =  UIHelper.LocalizeString("Brick Type");

                gvRebounds.Columns.ColumnByFieldName("ImpactAngle").Visible = false;
                gvRebounds.Columns.ColumnByFieldName("CarbonationDepth").Visible = false;
                gvRebounds.Columns.ColumnByFieldName("CompressiveStrength").Visible = false;
                gvRebounds.Columns.ColumnByFieldName("Pump").Visible = false;

                BindingControlFactory.CreateBindingLookupTable(gcRebounds, gvRebounds.Columns.ColumnByFieldName("PouringSurface"), GlobalVariables.LookupTables.BrickType);
                BindingControlFactory.CreateBindingLookupTable(gcRebounds, gvRebounds.Columns.ColumnByFieldName("ImpactAngle"), GlobalVariables.LookupTables.ImpactAngle);
                BindingControlFactory.CreateBindingLookupTable(gcRebounds, gvRebounds.Columns.ColumnByFieldName("CarbonationDepth"), GlobalVariables.LookupTables.PartGrade, true);
                BindingControlFactory.CreateBindingLookupTable(gcRebounds, gvRebounds.Columns.ColumnByFieldName("Pump"), GlobalVariables.LookupTables.Pump);
                
                // Rows are sorted by AreaId ascending. With GroupCount 1, the first sort column
                // becomes the grouping column, so rows are grouped per area.
                gvRebounds.SortInfo.Add(new GridColumnSortInfo( gvRebounds.Columns.ColumnByFieldName("AreaId"),DevExpress.Data.ColumnSortOrder.Ascending));
                gvRebounds.GroupCount = 1;
            }
            // Runs after all per-model changes, so the number format covers every column bound for
            // this measure.
            KeepOneDecimal();
        }
        /// <summary>
        /// Columns whose Name contains Point, Rebound or Strength show one decimal. For example,
        /// 12.345 is displayed as 12.3 while the stored value is unchanged.
        /// </summary>
        private void KeepOneDecimal()
        {
            foreach (GridColumn column in gvRebounds.Columns)
            {
                if (column.Name.Contains("Point") || column.Name.Contains("Rebound") || column.Name.Contains("Strength"))
                {
                    column.DisplayFormat.FormatString = "n1";
                    column.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
                }
            }
        }
        
        /// <summary>
        /// Returns the captions of the visible columns in collection order, so these names change
        /// with language and model.
        /// </summary>
        private List<string> GetColumnNames(GridView gridview)
        {
            List<string> columnNames = new List<string>();
            foreach (GridColumn column in gridview.Columns)
            {
                if (column.Visible)
                {
                    columnNames.Add(column.Caption);
                }
            }
            return columnNames; 
        }
        private void ClearControl()
        {
            // All data sources are detached before reloading, so no stale records stay bound while
            // LoadData rebinds.
            gcRebounds.DataSource = null;
            vgcProjects.DataSource = null;
            vgcItems.DataSource = null;
            gcStrengthCurves.DataSource = null;
            treParts.DataSource = null;
            GlobalVariables.Config.LastSavedFileName = null;

            LoadData();
                
        }
        private List<StrengthCurve> GetCurvesFromUI()
        {
            // Posts the editor so a half-typed cell reaches the list before it is copied.
            gvStrengthCurves.PostEditor();
            return UIHelper.ToList<StrengthCurve>(gcStrengthCurves.DataSource as BindingList<StrengthCurve>);
        }
		private Project GetProjectFromUI()
        {
            // Every editor is posted first, so values still in edit reach their binding lists
            // before they are read back.
            treParts.PostEditor();
            gvRebounds.PostEditor();
            vgcProjects.PostEditor();
            vgcItems.PostEditor();
            Project project = UIHelper.BindingListToObject<Project>(vgcProjects.DataSource);
            // The part trees replace whatever the project had. They come from the tree's list
            // after renumbering and after the current measure is attached.
            project.PartTrees = GetPartTrees();
            return project;
        }
        private List<PartTree> GetPartTrees()
        {
            if (treParts.Nodes != null && treParts.Nodes.Count > 0)
            {
                // Renumbering starts at the first root node. Only that root and its descendants
                // get new IDs; other root nodes keep theirs.
                ResetPartTreeIds(treParts.Nodes.FirstNode);
            }
            // The focused node is stored again so the measure now on screen is part of the
            // returned list.
            AssociateMeasureToPartTree(treParts.FocusedNode);
            BindingList<PartTree> bindingList = treParts.DataSource as BindingList<PartTree>;
            return UIHelper.ToList<PartTree>(bindingList);
        }
        /// <summary>
        /// A running counter shared across the recursive ResetPartTreeIds calls. It restarts at 1
        /// whenever a root node is visited.
        /// </summary>
        private int currentId = 1;
        /// <summary>
        /// Numbers nodes depth first, parent before children, and points each child's ParentID at
        /// its parent's new ID. Example: root with children A (child A1) and B gives root 1, A 2,
        /// A1 3, B 4, with A1's ParentID 2 and B's ParentID 1.
        /// </summary>
        private void ResetPartTreeIds(TreeListNode parentNode)
        {
            if (parentNode == null)
                return;
            if (parentNode.ParentNode == null)
                currentId = 1;
            PartTree parentTree = treParts.GetDataRecordByNode(parentNode) as PartTree;
            parentTree.ID = (currentId++);
            if (parentNode.HasChildren)
            {
                foreach (TreeListNode node in parentNode.Nodes)
                {
                    PartTree childTree = treParts.GetDataRecordByNode(node) as PartTree;
                    childTree.ParentID = parentTree.ID;
                    ResetPartTreeIds(node);
                }
            }
        }
        private Measure GetMeasureFromUI()
        {
            BindingList<Measure> measureBs = vgcItems.DataSource as BindingList<Measure>;
            Measure measure = UIHelper.BindingListToObject<Measure>(measureBs);
            // When the grid has no measure, a new empty Measure is used, so the caller always gets
            // one to store.
            measure = measure ?? new Measure();
            measure.MeasureDetails = GetMeasureDetailsFromUI();

            return measure;
        }
		/// <summary>
		/// Copies the on-screen measure and its rebound rows into the record of the given node. A
		/// null node, or one without a PartTree record, is left alone.
		/// </summary>
		private void AssociateMeasureToPartTree(TreeListNode node)
		{
			if (node != null)
			{
				PartTree treeData = treParts.GetDataRecordByNode(node) as PartTree;
				if (treeData != null)
				{
                    treeData.Measure = GetMeasureFromUI();
				}
			}
        }
        
        private List<MeasureDetail> GetMeasureDetailsFromUI()
        {
            BindingList<MeasureDetail> measureDetailBs = gcRebounds.DataSource as BindingList<MeasureDetail>;
            return UIHelper.ToList<MeasureDetail>(measureDetailBs);
        }
        private void SaveProjects()
        {
        }
        /// <summary>
        /// Returns the ID of the node named after the connected instrument's serial number,
        /// creating that node if needed.
        /// </summary>
        private long GetParentNodeId(Project project)
        {
            List<PartTree> trees = project.PartTrees;
            // The first node whose Name equals the serial number wins. Repeated imports from one
            // instrument therefore collect under the same node.
            foreach (PartTree tree in trees)
            {
                if (tree.Name == GlobalVariables.CurrentInstrumentInfo.SerialNumber)
                {
                    return tree.ID.Value;
                }
            }
            // A missing node is created under the first tree in the list, or under parent 0 when
            // the list is empty.
            long parentId = 0;
            if (trees != null && trees.Count > 0)
            {
                parentId = trees[0].ID.Value;
            }
            PartTree newTree = new PartTree();
            newTree.Name = GlobalVariables.CurrentInstrumentInfo.SerialNumber;
            newTree.ParentID = parentId;
            newTree.ProjectId = GlobalVariables.CurrentProject.Id;
            // The new ID is one above the count. For example, 3 existing trees give ID 4. The node
            // is added to the project's list before the import uses its ID.
            newTree.ID = trees.Count + 1;
            trees.Add(newTree);
            return newTree.ID.Value;
        }
        private void SaveFocusedProject()
        {
            vgcProjects.PostEditor();
        }
    }
}
