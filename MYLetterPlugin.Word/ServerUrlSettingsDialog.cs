/*
 * Lets the user see and change the merge-service address that the ribbon holds. The text box
 * starts from the ribbon's serverUrl. OK writes the typed text back, calls the ribbon's
 * InitializeRestContstantsData and closes. Closing by any route clears the ribbon's open flag for
 * this dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MYLetterPlugin.Word
{
    /// <summary>
    /// Shows the service address that the ribbon uses. OK connects the ribbon to the address typed.
    /// </summary>
    public class ServerUrlSettingsDialog : Form
    {
        /// <summary>
        /// The same ribbon instance is read when the dialog is built and written on OK, so the
        /// dialog both shows and changes its state.
        /// </summary>
        private DocumentTemplatesRibbon ribbon;
        private TextBox serverUrlTextBox = new TextBox();

        public ServerUrlSettingsDialog(DocumentTemplatesRibbon ribbon)
        {
            this.ribbon = ribbon;
            Text = "Indstillinger";
            ClientSize = new Size(420, 90);
            Controls.Add(new Label { Text = "Adresse til flettetjenesten:", Location = new Point(10, 10), AutoSize = true });
            serverUrlTextBox.Name = "serverUrlTextBox";
            serverUrlTextBox.Text = ribbon.serverUrl;
            serverUrlTextBox.SetBounds(10, 30, 400, 20);
            Controls.Add(serverUrlTextBox);
            Button okButton = new Button { Name = "okButton", Text = "OK", Location = new Point(250, 60) };
            okButton.Click += okButton_Click;
            Button cancelButton = new Button { Name = "cancelButton", Text = "Annuller", Location = new Point(335, 60) };
            // Cancel closes without writing serverUrl, so a typed address is dropped and the
            // ribbon keeps its old one.
            cancelButton.Click += (sender, e) => Close();
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            // However the dialog closes, the settings button may open it again.
            FormClosed += (sender, e) => ribbon.dialogs[DocumentTemplatesRibbon.SETTINGS] = false;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // serverUrl is assigned before InitializeRestContstantsData is called, so that call
            // runs with the new address already in place.
            ribbon.serverUrl = serverUrlTextBox.Text;
            ribbon.InitializeRestContstantsData();
            Close();
        }
    }
}
