using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Ribbon;
using MYLetterPlugin.Stubs;
using MYLetterPlugin.Word;
using Xunit;

namespace MYLetterPlugin.Tests
{
    /// <summary>
    /// Each test starts the add-in as the Word window does, against the service stand-in.
    /// </summary>
    public class RibbonTests
    {
        /// <summary>
        /// Static initializers run in textual order, so the service is listening before the UI
        /// thread starts; the value is the base address that documents are opened under.
        /// </summary>
        private static string service = StartService();
        private static Control ui = StartUiThread();
        /// <summary>
        /// A new application per test instance keeps documents and add-in state from carrying over
        /// between tests.
        /// </summary>
        private Microsoft.Office.Interop.Word.Application application = new Microsoft.Office.Interop.Word.Application();
        private DocumentTemplatesRibbon ribbon;

        public RibbonTests()
        {
            WordWindow.LoadAddIn(application);
            ribbon = Globals.Ribbons.DocumentTemplatesRibbon;
        }

        private static string StartService()
        {
            int port = FreePort();
            new MergeContentService().Start(port);
            return "http://127.0.0.1:" + port;
        }

        /// <summary>
        /// Binding to port 0 lets the operating system choose an unused loopback port. Stopping the
        /// listener at once leaves that port free for the service, or as an address where nothing
        /// answers.
        /// </summary>
        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// A thread with a message loop, as Word's window has, for the add-in to run its handlers on.
        /// </summary>
        private static Control StartUiThread()
        {
            Control control = null;
            // Makes the caller wait until the control's handle exists on the new thread, because
            // BeginInvoke needs a created handle and runs on the thread that created it.
            ManualResetEventSlim started = new ManualResetEventSlim();
            Thread thread = new Thread(() =>
            {
                control = new Control();
                control.CreateControl();
                started.Set();
                // Run with no form keeps pumping messages for the life of the process;
                // IsBackground keeps this loop from holding the test process open.
                System.Windows.Forms.Application.Run();
            });
            thread.IsBackground = true;
            thread.Start();
            started.Wait();
            return control;
        }

        private static void OnUiThread(Action action)
        {
            // Blocks for at most 10 seconds; EndInvoke then rethrows any exception from the
            // action, so assertions made inside it still fail the test.
            IAsyncResult result = ui.BeginInvoke(action);
            Assert.True(result.AsyncWaitHandle.WaitOne(10000), "the UI thread hangs");
            ui.EndInvoke(result);
        }

        private void Open(string path)
        {
            OnUiThread(() => application.Open(path));
        }

        private static string Labels(RibbonControl control)
        {
            // Reads direct children only, e.g. "Adresse,CPR-nummer"; a submenu is read by passing
            // one of the items.
            return String.Join(",", control.Items.Select(item => item.Label));
        }

        private void WaitForMenus(string mergeLabels, string contentLabels)
        {
            // Counts as ready only when both menus are enabled and show exactly the expected
            // labels, so menus still filled from an earlier load don't pass.
            Func<bool> filled = () => ribbon.mergeFieldsMenu.Enabled && ribbon.contentFieldsMenu.Enabled
                && Labels(ribbon.mergeFieldsMenu) == mergeLabels && Labels(ribbon.contentFieldsMenu) == contentLabels;
            // Polls up to 200 times 50 ms, about 10 seconds, then asserts either way; the joined
            // string shows both menus in one failure message.
            for (int i = 0; i < 200 && !filled(); i++)
                Thread.Sleep(50);
            Assert.Equal(mergeLabels + " | " + contentLabels, Labels(ribbon.mergeFieldsMenu) + " | " + Labels(ribbon.contentFieldsMenu));
        }

        private static T Dialog<T>() where T : Form
        {
            // Single throws when none or more than one form of the type is open, which lets tests
            // check that a dialog opened exactly once.
            return System.Windows.Forms.Application.OpenForms.OfType<T>().Single();
        }

        private static void Click(Form dialog, string button)
        {
            ((Button)dialog.Controls[button]).PerformClick();
        }

        [Fact]
        public void AddInShowsItsTabWithInsertMenusDisabled()
        {
            RibbonTab tab = ribbon.Tabs.Single();
            Assert.Equal("Beskedskabelon redigering", tab.Label);
            Assert.Equal(new[] { "Filter", "Flettefelter", "Indstillinger" }, tab.Groups.Select(group => group.Label));
            Assert.NotNull(ribbon.mergeFieldsMenu.Image);
            // With no document open, both insert menus start disabled.
            Assert.False(ribbon.mergeFieldsMenu.Enabled || ribbon.contentFieldsMenu.Enabled);
        }

        [Fact]
        public void DocumentOnServerConnectsAndFillsSortedMenus()
        {
            Open(service + "/skabeloner/Dokumenter");
            // The address is derived from the document path: the last segment "Dokumenter" becomes
            // "rest/mergeContent".
            Assert.Equal(service + "/skabeloner/rest/mergeContent", ribbon.serverUrl);
            Assert.True(ribbon.mergeFieldsFilter.Enabled && ribbon.tableButton.Enabled && ribbon.dataMatrixButton.Enabled && ribbon.documentIdButton.Enabled);
            // Labels come back sorted without regard to case, so "navn" falls between "CPR-nummer"
            // and "Sagen".
            WaitForMenus("Adresse,CPR-nummer,navn,Sagen", "Afsnit,Hilsen");
            RibbonControl address = ribbon.mergeFieldsMenu.Items.First();
            Assert.Equal("By,Postnummer,Vejnavn", Labels(address));
            Assert.Equal("Key: by\nTitle: By\nDescription: Modtagerens by", address.Items.First().SuperTip);
        }

        [Fact]
        public void WithoutPathOrServiceControlsAreDisabled()
        {
            // An empty path gives no server address, and a port with nothing listening gives an
            // address that can't be reached; both leave the controls disabled.
            Open("");
            Assert.False(ribbon.mergeFieldsFilter.Enabled);
            Open("http://127.0.0.1:" + FreePort() + "/skabeloner/Dokumenter");
            Assert.False(ribbon.documentIdButton.Enabled || ribbon.tableButton.Enabled || ribbon.mergeFieldsMenu.Enabled);
        }

        [Fact]
        public void FilterReloadsBothMenusWithMatchesOnly()
        {
            Open(service + "/skabeloner/Dokumenter");
            WaitForMenus("Adresse,CPR-nummer,navn,Sagen", "Afsnit,Hilsen");
            // "NUMMER" matches without regard to case: "Adresse" stays because its child
            // "Postnummer" matches, "navn" drops out, and the content menu ends up empty.
            ribbon.mergeFieldsFilter.Text = "NUMMER";
            // The answers change the menus on the UI thread alone, so they wait while it is busy.
            string whileBusy = null;
            // The click and the one-second sleep hold the UI thread, so the labels read inside
            // must still be the old ones.
            OnUiThread(() =>
            {
                ribbon.buttonFilterMergeFields.PerformClick();
                Thread.Sleep(1000);
                whileBusy = Labels(ribbon.mergeFieldsMenu) + " | " + Labels(ribbon.contentFieldsMenu);
            });
            Assert.Equal("Adresse,CPR-nummer,navn,Sagen | Afsnit,Hilsen", whileBusy);
            WaitForMenus("Adresse,CPR-nummer,Sagen", "");
            Assert.Equal("Postnummer", Labels(ribbon.mergeFieldsMenu.Items.First()));
            // Clearing the filter and clicking again brings back the full lists.
            ribbon.mergeFieldsFilter.Text = "";
            ribbon.buttonFilterMergeFields.PerformClick();
            WaitForMenus("Adresse,CPR-nummer,navn,Sagen", "Afsnit,Hilsen");
        }

        [Fact]
        public void FieldButtonInsertsMergeFieldTag()
        {
            Open(service + "/skabeloner/Dokumenter");
            WaitForMenus("Adresse,CPR-nummer,navn,Sagen", "Afsnit,Hilsen");
            ((RibbonButton)ribbon.contentFieldsMenu.Items.Last()).PerformClick();
            // After sorting, the last content item is "Hilsen", and its click inserts the tag text
            // "I_hilsen".
            Assert.Equal(new object[] { "I_hilsen" }, application.ActiveDocument.Content);
        }

        [Fact]
        public void SettingsDialogConnectsToTheAddressGiven()
        {
            // Nothing listens on this fresh port, so the address derived from the document can't
            // connect.
            string down = "http://127.0.0.1:" + FreePort() + "/skabeloner/rest/mergeContent";
            Open(down.Replace("rest/mergeContent", "Dokumenter"));
            ribbon.buttonSettings.PerformClick();
            ServerUrlSettingsDialog dialog = Dialog<ServerUrlSettingsDialog>();
            // The dialog shows the derived address even though that server is down.
            Assert.Equal(down, dialog.Controls["serverUrlTextBox"].Text);
            // The path "/andet/" still reaches the service, so the entered address is used as
            // typed, not derived again from the document.
            dialog.Controls["serverUrlTextBox"].Text = service + "/andet/rest/mergeContent";
            Click(dialog, "okButton");
            WaitForMenus("Adresse,CPR-nummer,navn,Sagen", "Afsnit,Hilsen");
            ribbon.buttonSettings.PerformClick();
            dialog = Dialog<ServerUrlSettingsDialog>();
            dialog.Controls["serverUrlTextBox"].Text = "";
            Click(dialog, "okButton");
            Assert.False(ribbon.documentIdButton.Enabled || ribbon.mergeFieldsMenu.Enabled);
        }

        [Fact]
        public void TableDialogInsertsTableStartAndEndForAName()
        {
            Open(service + "/skabeloner/Dokumenter");
            ribbon.tableButton.PerformClick();
            InsertTableDialog dialog = Dialog<InsertTableDialog>();
            // OK with an empty table name inserts nothing and leaves the dialog open, so the same
            // dialog can be filled in and confirmed next.
            Click(dialog, "okButton");
            Assert.Empty(application.ActiveDocument.Content);
            dialog.Controls["tableNameTextBox"].Text = "Linjer";
            Click(dialog, "okButton");
            // A name puts a start field and an end field around the table, and the dialog closes.
            Assert.Equal(new object[] { "TableStart:Linjer", "TableEnd:Linjer" }, application.ActiveDocument.Content);
            Assert.Empty(System.Windows.Forms.Application.OpenForms.OfType<InsertTableDialog>());
        }

        [Fact]
        public void DataMatrixButtonAddsBorderlessTextBoxWithImageField()
        {
            Open(service + "/skabeloner/Dokumenter");
            ribbon.dataMatrixButton.PerformClick();
            Shape shape = (Shape)application.ActiveDocument.Content.Single();
            // Placed 72 points from the left and top, and 52 by 52 points in size.
            Assert.Equal("DataMatrix 72 72 52 52", String.Join(" ", shape.Name, shape.Left, shape.Top, shape.Width, shape.Height));
            // -1 is the Office value for true.
            Assert.Equal(-1, shape.TextFrame.WordWrap);
            Assert.Equal(MsoTriState.msoCTrue, shape.LockAspectRatio);
            Assert.Equal(0, shape.TextFrame.MarginTop + shape.TextFrame.MarginBottom + shape.TextFrame.MarginLeft + shape.TextFrame.MarginRight);
            Assert.Equal(new object[] { "Image:DataMatrix" }, shape.TextFrame.TextRange.Content);
        }

        [Fact]
        public void DocumentIdButtonInsertsDocumentIdField()
        {
            Open(service + "/skabeloner/Dokumenter");
            ribbon.documentIdButton.PerformClick();
            // The field always carries the fixed name "ID-Dokument".
            Assert.Equal(new object[] { "DocumentId:ID-Dokument" }, application.ActiveDocument.Content);
        }

        [Fact]
        public void EachDialogOpensOnceUntilItCloses()
        {
            Open(service + "/skabeloner/Dokumenter");
            ribbon.buttonSettings.PerformClick();
            // A second click while the dialog is open must not open another one; otherwise Dialog
            // would find two and throw.
            ribbon.buttonSettings.PerformClick();
            Click(Dialog<ServerUrlSettingsDialog>(), "cancelButton");
            // Once the dialog has closed, the button opens a new one.
            ribbon.buttonSettings.PerformClick();
            Dialog<ServerUrlSettingsDialog>().Close();
            ribbon.tableButton.PerformClick();
            ribbon.tableButton.PerformClick();
            Dialog<InsertTableDialog>().Close();
            ribbon.tableButton.PerformClick();
            // Dialogs of different types may be open together, so settings opens while the table
            // dialog is still showing.
            ribbon.buttonSettings.PerformClick();
            Dialog<InsertTableDialog>().Close();
            Dialog<ServerUrlSettingsDialog>().Close();
        }
    }
}
