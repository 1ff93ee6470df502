/*
 * Drives a Word ribbon that inserts mail-merge fields into the active document, using field lists
 * fetched from a REST server. Load creates the shared state and hooks Word's DocumentChange event.
 * Each document change derives a server URL from the document's path and calls
 * InitializeRestContstantsData, which checks the server and requests field types.
 * PopulateFieldTypes then calls InitializeRestData, which requests the merge and content fields.
 * Each field reply rebuilds its menu through PopulateFieldsMenu, whose buttons insert a merge
 * field at the selection. The filter button repeats those two requests with the edit box text, and
 * the dialogs dictionary blocks a second settings or table dialog while that dialog's flag is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using MYLetterPlugin.Common.Data;
using MYLetterPlugin.Common.Rest;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;
using log4net;

namespace MYLetterPlugin.Word
{
    public partial class DocumentTemplatesRibbon
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Keys into dialogs, one for each dialog that must not be opened twice at once.
        /// </summary>
        internal static string TABLE = "TABLE";
        internal static string SETTINGS = "SETTINGS";
        /// <summary>
        /// Built by DocumentChanged from the active document's path; InitializeRestContstantsData
        /// creates the RestClient from it.
        /// </summary>
        internal string serverUrl;

        internal Dictionary<String, Boolean> dialogs;

        /// <summary>
        /// Null until the first InitializeRestContstantsData call, which is why the filter click
        /// checks it.
        /// </summary>
        internal RestClient restClient;

        /// <summary>
        /// Hold the latest server replies; the Update methods clear and refill these lists, and
        /// PopulateFieldsMenu sorts them in place.
        /// </summary>
        private List<DTO> mergeFieldsAndGroups;
        private List<DTO> contentFieldsAndGroups;

        /// <summary>
        /// Must run before any other handler here, since it creates the dictionaries and lists they
        /// use; the DocumentChange subscription is what starts all server traffic.
        /// </summary>
        private void DocumentTemplatesRibbon_Load(object sender, RibbonUIEventArgs e)
        {
            dialogs = new Dictionary<String, Boolean>();
            dialogs[SETTINGS] = false;
            dialogs[TABLE] = false;
            mergeFieldsAndGroups = new List<DTO>();
            contentFieldsAndGroups = new List<DTO>();
            mergeFieldMenuDict = new Dictionary<FieldTypeDTO, RibbonMenu>();
            Globals.ThisAddIn.Application.DocumentChange += new Microsoft.Office.Interop.Word.ApplicationEvents4_DocumentChangeEventHandler(DocumentChanged);
        }

        public void InitializeRestContstantsData()
        {
            restClient = new RestClient(serverUrl);

            // Test(...).Result blocks the ribbon thread until the connectivity check completes;
            // Test goes on off that thread, so the wait cannot deadlock it.
            // Every insert control stays disabled unless the server answers exactly "OK".
            if (restClient.Test(serverUrl).Result.Equals("OK"))
            {
                // PerformRequest takes a callback: PopulateFieldTypes receives the field types and
                // then starts the merge and content field requests.
                restClient.PerformRequest<FieldTypeDTO>(restClient.CreateRequestString(RestClient.GET_FIELD_TYPE_LIST), PopulateFieldTypes);
                mergeFieldsFilter.Enabled = true;
                mergeFieldsMenu.Enabled = true;
                contentFieldsMenu.Enabled = true;
                tableButton.Enabled = true;
                dataMatrixButton.Enabled = true;
                documentIdButton.Enabled = true;
                return;
            }

            // Any answer other than "OK" disables the inserts again, so moving from a reachable
            // server to an unreachable one greys them out.
            mergeFieldsFilter.Enabled = false;
            mergeFieldsMenu.Enabled = false;
            contentFieldsMenu.Enabled = false;
            tableButton.Enabled = false;
            dataMatrixButton.Enabled = false;
            documentIdButton.Enabled = false;
        }

        public void InitializeRestData()
        {
            // Both menus stay disabled until their own reply arrives, because each Update method
            // re-enables only its own menu.
            mergeFieldsMenu.Enabled = false;
            contentFieldsMenu.Enabled = false;

           // A null filter requests the full lists, whereas the filter click passes the edit box
           // text.
           restClient.PerformRequest<DTO>(restClient.CreateFilteredRequestString(RestClient.GET_MERGE_FIELDS, null),
                UpdateMergeFieldsDataModel);

                restClient.PerformRequest<DTO>(restClient.CreateFilteredRequestString(RestClient.GET_CONTENT_FIELDS, null),
                UpdateContentFieldsDataModel);
        }

        private void buttonFilterMergeFields_Click(object sender, RibbonControlEventArgs e)
        {
            // restClient is null until a document with a path has been active, so before then the
            // click does nothing.
            if (restClient != null)
            {
                // The edit box caps the text at 20 characters; an empty box sends its text
                // unchanged.
                String searchString = mergeFieldsFilter.Text;


                mergeFieldsMenu.Enabled = false;
                contentFieldsMenu.Enabled = false;


                restClient.PerformRequest<DTO>(restClient.CreateFilteredRequestString(RestClient.GET_MERGE_FIELDS, searchString),
                    UpdateMergeFieldsDataModel);

                restClient.PerformRequest<DTO>(restClient.CreateFilteredRequestString(RestClient.GET_CONTENT_FIELDS, searchString),
                    UpdateContentFieldsDataModel);
            }
        }
        private void UpdateMergeFieldsDataModel(List<DTO> dtoList)
        {
            // Clearing both the list and the menu first makes each reply replace the previous one
            // instead of appending to it.
            mergeFieldsAndGroups.Clear();
            mergeFieldsMenu.Items.Clear();

            mergeFieldsAndGroups.AddRange(dtoList);

            PopulateFieldsMenu(mergeFieldsAndGroups, mergeFieldsMenu);

            mergeFieldsMenu.Enabled = true;
        }
        private void UpdateContentFieldsDataModel(List<DTO> fields)
        {
            contentFieldsAndGroups.Clear();
            contentFieldsMenu.Items.Clear();

            contentFieldsAndGroups.AddRange(fields);

            PopulateFieldsMenu(contentFieldsAndGroups, contentFieldsMenu);

            contentFieldsMenu.Enabled = true;
        }
        
        private List<FieldTypeDTO> fieldTypes;
        private Dictionary<FieldTypeDTO, RibbonMenu> mergeFieldMenuDict;

        /// <summary>
        /// Replaces the merge menu's items with a "Grupper" submenu followed by one submenu per
        /// field type, and records each type's submenu in mergeFieldMenuDict. Dictionary.Add throws
        /// on a field type equal to one already added.
        /// </summary>
        private void PopulateFieldTypes(List<FieldTypeDTO> fieldTypes)
        {
            this.fieldTypes = fieldTypes;

            mergeFieldsMenu.Items.Clear();

            RibbonMenu restMenu = Factory.CreateRibbonMenu();
            restMenu.Label = "Grupper";
            restMenu.Enabled = true;

            mergeFieldsMenu.Items.Add(restMenu);

            mergeFieldMenuDict.Clear();

            foreach (FieldTypeDTO ft in fieldTypes)
            {
                RibbonMenu categoryMenu = Factory.CreateRibbonMenu();
                categoryMenu.Tag = ft;
                categoryMenu.Label = ft.DisplayName;
                categoryMenu.Enabled = true;

                mergeFieldsMenu.Items.Add(categoryMenu);

                mergeFieldMenuDict.Add(ft, categoryMenu);
            }

            // The field requests start only after the types arrive, and UpdateMergeFieldsDataModel
            // clears mergeFieldsMenu again when its reply comes.
            InitializeRestData();
        }



        /// <summary>
        /// The sender's Tag holds the FieldDTO set by PopulateFieldsMenu; the field is added at the
        /// current selection with its MergeFieldTag as the field text.
        /// </summary>
        private void fieldButton_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.Word.Application app = Globals.ThisAddIn.Application;
            Microsoft.Office.Interop.Word.Document doc = app.ActiveDocument;
            FieldDTO field = (FieldDTO)((RibbonButton)sender).Tag;
            doc.MailMerge.Fields.Add(app.Selection.Range, field.MergeFieldTag);
        }

        private void buttonSettings_Click(object sender, RibbonControlEventArgs e)
        {
            // The flag is set before Show, and nothing here clears it, so later clicks do nothing
            // until other code sets it back to false.
            if (!dialogs[SETTINGS])
            {
                ServerUrlSettingsDialog serverUrlSettingsDialog = new ServerUrlSettingsDialog(this);
                dialogs[SETTINGS] = true;
                serverUrlSettingsDialog.Show();
            }
        }

        /// <summary>
        /// Same guard as the settings dialog, keyed by TABLE.
        /// </summary>
        private void tableButton_Click(object sender, RibbonControlEventArgs e)
        {
            if (!dialogs[TABLE])
            {
                InsertTableDialog insertTableDialog = new InsertTableDialog(this);
                dialogs[TABLE] = true;
                insertTableDialog.Show();
            }
        }

        private void PopulateFieldsMenu(List<DTO> dtoList, RibbonMenu menu)
        {
            // Sort uses the DTOs' default comparison and reorders the caller's list in place, here
            // the stored list.
            dtoList.Sort();

            foreach (DTO dto in dtoList)
            {
                // These are exact type checks: a subclass of FieldGroupDTO or FieldDTO, or any
                // other DTO, adds nothing to the menu.
                if (dto.GetType() == typeof(FieldGroupDTO))
                {
                    FieldGroupDTO fieldGroup = (FieldGroupDTO)dto;

                    RibbonMenu groupMenu = Factory.CreateRibbonMenu();
                    groupMenu.Label = fieldGroup.DisplayName;
                    groupMenu.Tag = fieldGroup;
                    groupMenu.Enabled = true;
                    menu.Items.Add(groupMenu);

                    // A group with null Fields still gets an empty submenu.
                    if (fieldGroup.Fields != null)
                    {
                        fieldGroup.Fields.Sort();

                        foreach (FieldDTO field in fieldGroup.Fields)
                        {
                            RibbonButton fieldButton = Factory.CreateRibbonButton();
                            fieldButton.Label = field.DisplayName;
                            fieldButton.Tag = field;
                            fieldButton.Enabled = true;
                            fieldButton.SuperTip = field.Tooltip;
                            fieldButton.Click += new RibbonControlEventHandler(this.fieldButton_Click);

                            groupMenu.Items.Add(fieldButton);
                        }
                    }
                }
                else if (dto.GetType() == typeof(FieldDTO))
                {
                    FieldDTO field = (FieldDTO)dto;
                    RibbonButton fieldButton = Factory.CreateRibbonButton();
                    fieldButton.Label = field.DisplayName;
                    fieldButton.Tag = field;
                    fieldButton.Enabled = true;
                    fieldButton.SuperTip = field.Tooltip;
                    fieldButton.Click += new RibbonControlEventHandler(this.fieldButton_Click);

                    menu.Items.Add(fieldButton);
                }
            }
        }

        private void DocumentChanged()
        {
            Microsoft.Office.Interop.Word.Application app = Globals.ThisAddIn.Application;
            if (app != null && app.ActiveDocument != null && !String.IsNullOrWhiteSpace(app.ActiveDocument.Path))
            {
                Uri URI = new Uri(app.ActiveDocument.Path);
                String shortName = URI.Segments[1].Trim('/');

                serverUrl = string.Format("{0}://{1}:{2}/{3}/{4}",
                    URI.Scheme, URI.Host, URI.Port, // scheme, host
                    shortName, RestClient.REST_SERVICE); // short name of location
                
                InitializeRestContstantsData();
            }
            else
            {
                // An unsaved document has an empty Path, so only the filter box is disabled and
                // the other controls keep their last state.
                mergeFieldsFilter.Enabled = false;
            }
        }

        private void dataMatrixButton_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.Word.Application app = Globals.ThisAddIn.Application;
            Microsoft.Office.Interop.Word.Document doc = app.ActiveDocument;

            // AddTextbox takes left, top, width and height in points; the position comes from the
            // selection's place on the page, and the 52 by 52 box is anchored to the selection's
            // range.
            Microsoft.Office.Interop.Word.Shape shape = doc.Shapes.AddTextbox(MsoTextOrientation.msoTextOrientationHorizontal, app.Selection.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdHorizontalPositionRelativeToPage), app.Selection.get_Information(Microsoft.Office.Interop.Word.WdInformation.wdVerticalPositionRelativeToPage), 52, 52, app.Selection.Range);

            shape.Name = "DataMatrix";
            // -1 is the COM true value; with zero margins and a locked aspect ratio, the field
            // fills the square box.
            shape.TextFrame.WordWrap = -1;
            shape.LockAspectRatio = MsoTriState.msoCTrue;
            shape.TextFrame.MarginBottom = 0;
            shape.TextFrame.MarginTop = 0;
            shape.TextFrame.MarginLeft = 0;
            shape.TextFrame.MarginRight = 0;
            // The Image:DataMatrix field goes inside the textbox rather than at the selection.
            doc.MailMerge.Fields.Add(shape.TextFrame.TextRange, "Image:DataMatrix");
        }

        private void documentIdButton_Click(object sender, RibbonControlEventArgs e)
        {
            Microsoft.Office.Interop.Word.Application app = Globals.ThisAddIn.Application;

            // Inserts fixed field text at the selection, so this button needs no server data.
            app.ActiveDocument.MailMerge.Fields.Add(app.Selection.Range, "DocumentId:ID-Dokument");
        }
    }
}
