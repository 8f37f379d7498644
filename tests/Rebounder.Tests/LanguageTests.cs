/*
 * Opens the main window in English and exercises the language setting through its private members
 * via TestSupport's reflection helpers: a switch to Chinese at runtime, a window started after
 * Chinese was saved, and a localized save failure. Message boxes are answered by the timer from
 * AnswerMessageBoxes, and their text is checked through LogCapture, which collects the Trace lines
 * the program writes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Gartatia.Rebounder.Model;
using Gartatia.Rebounder.UI;
using Gartatia.Util.Helper;
using Xunit;

namespace Gartatia.Rebounder.Tests
{
    /// <summary>
    /// The language choice: applied at once, saved, and applied at the next start.
    /// </summary>
    public class LanguageTests : WindowTest
    {

        [Fact]
        public void ChoosingChineseSwitchesCaptionsAndMessagesAtOnceAndSavesTheChoice()
        {
            Open();
            Assert.Equal("Rebound", TestSupport.Field<XtraTabPage>(_form, "tpRebound").Text);

            // Calls the language list handler directly, with the item index taken from the
            // Languages value for Chinese.
            TestSupport.Call(_form, "bliLanguages_ListItemClick", null, new ListItemClickEventArgs((int)Languages.Chinese));

            Assert.Equal("回弹", TestSupport.Field<XtraTabPage>(_form, "tpRebound").Text);
            Assert.Equal("保存", TestSupport.Field<BarItem>(_form, "tbiSave").Caption);
            Assert.Equal("回弹值", TestSupport.Field<GridView>(_form, "gvStrengthCurves").Columns.ColumnByFieldName("Rebound").Caption);
            // The strength-curve page is selected first; the message expected below is the one for
            // deleting on that page.
            TestSupport.Field<XtraTabControl>(_form, "tcMain").SelectedTabPage = TestSupport.Field<XtraTabPage>(_form, "tpStrengthCurve");
            using (LogCapture log = new LogCapture())
            using (TestSupport.AnswerMessageBoxes(DialogResult.OK))
            {
                TestSupport.Call(_form, "tbiDelete_ItemClick", null, null);
                Assert.Contains(log.Lines, line => line.EndsWith("强度曲线数据不能删除，请直接修改数值。"));
            }
            // The choice is read back from AppConfig.xml in the fresh settings folder, proving it
            // was saved and not only applied.
            Assert.Equal("zh-CN", XmlHelper.Deserialize<AppConfig>(Path.Combine(GlobalVariables.ApplicationFolder, "AppConfig.xml")).Language);
        }

        [Fact]
        public void ANewWindowStartsInTheSavedLanguage()
        {
            GlobalVariables.Config.Language = "zh-CN";
            GlobalVariables.Config.Save();
            // Clearing Config makes the access below read it again, here from the file just saved.
            GlobalVariables.Config = null;

            // As Program.Main does before it runs the window.
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(GlobalVariables.Config.Language);
            Open();

            Assert.Equal("强度曲线", TestSupport.Field<XtraTabPage>(_form, "tpStrengthCurve").Text);
            Assert.Equal("导出曲线", TestSupport.Field<BarItem>(_form, "tbiExportCurve").Caption);
            Assert.Equal("序号", TestSupport.Field<GridView>(_form, "gvStrengthCurves").Columns.ColumnByFieldName("Id").Caption);
        }

        [Fact]
        public void SaveAsIntoAMissingFolderShowsTheLocalizedFailureAndTheReason()
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");
            string file = Path.Combine(GlobalVariables.ApplicationFolder, "missing", "Project.xml");
            // The expected reason is the system's own message for creating a file in a folder that
            // does not exist.
            string reason = Assert.Throws<DirectoryNotFoundException>(() => File.Create(file)).Message;
            Open();
            // Set after Open, so the window's Save As starts from this file inside the missing
            // folder.
            GlobalVariables.Config.LastSavedFileName = file;

            using (LogCapture log = new LogCapture())
            using (TestSupport.AnswerMessageBoxes(DialogResult.OK))
            {
                TestSupport.Call(_form, "tbiSaveAs_ItemClick", null, null);
                Assert.Contains(log.Lines, line => line.EndsWith("保存失败：" + reason));
            }
        }

        private void Open()
        {
            // The instrument info is set before the window is built.
            GlobalVariables.CurrentInstrumentInfo = new InstrumentInfo { InstrumentModel = "HT75D" };
            _form = new frmContainer();
            _form.Show();
        }
    }
}
