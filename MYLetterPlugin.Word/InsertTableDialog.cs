using System;
using System.Drawing;
using System.Windows.Forms;

namespace MYLetterPlugin.Word
{
    /// <summary>
    /// Asks for a table's name. OK inserts the merge region's TableStart and TableEnd fields at the
    /// selection.
    /// </summary>
    public class InsertTableDialog : Form
    {
        private TextBox tableNameTextBox = new TextBox();

        public InsertTableDialog(DocumentTemplatesRibbon ribbon)
        {
            Text = "Indsæt tabel felt";
            ClientSize = new Size(300, 90);
            Controls.Add(new Label { Text = "Tabellens navn:", Location = new Point(10, 10), AutoSize = true });
            tableNameTextBox.Name = "tableNameTextBox";
            tableNameTextBox.SetBounds(10, 30, 280, 20);
            Controls.Add(tableNameTextBox);
            Button okButton = new Button { Name = "okButton", Text = "OK", Location = new Point(130, 60) };
            okButton.Click += okButton_Click;
            Button cancelButton = new Button { Name = "cancelButton", Text = "Annuller", Location = new Point(215, 60) };
            cancelButton.Click += (sender, e) => Close();
            Controls.Add(okButton);
            Controls.Add(cancelButton);
            AcceptButton = okButton;
            CancelButton = cancelButton;
            // However the dialog closes, the table button may open it again.
            FormClosed += (sender, e) => ribbon.dialogs[DocumentTemplatesRibbon.TABLE] = false;
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // An empty name inserts nothing and leaves the dialog open.
            if (String.IsNullOrWhiteSpace(tableNameTextBox.Text))
                return;
            Microsoft.Office.Interop.Word.Application app = Globals.ThisAddIn.Application;
            app.ActiveDocument.MailMerge.Fields.Add(app.Selection.Range, "TableStart:" + tableNameTextBox.Text);
            app.ActiveDocument.MailMerge.Fields.Add(app.Selection.Range, "TableEnd:" + tableNameTextBox.Text);
            Close();
        }
    }
}
