namespace MYLetterPlugin.Word
{
    partial class DocumentTemplatesRibbon : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public DocumentTemplatesRibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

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

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabDocumentTemplateEditing = this.Factory.CreateRibbonTab();
            this.groupFilter = this.Factory.CreateRibbonGroup();
            this.box1 = this.Factory.CreateRibbonBox();
            this.groupMergeFields = this.Factory.CreateRibbonGroup();
            this.documentIdButton = this.Factory.CreateRibbonButton();
            this.groupSetting = this.Factory.CreateRibbonGroup();
            this.mergeFieldsFilter = this.Factory.CreateRibbonEditBox();
            this.buttonFilterMergeFields = this.Factory.CreateRibbonButton();
            this.mergeFieldsMenu = this.Factory.CreateRibbonMenu();
            this.contentFieldsMenu = this.Factory.CreateRibbonMenu();
            this.tableButton = this.Factory.CreateRibbonButton();
            this.dataMatrixButton = this.Factory.CreateRibbonButton();
            this.buttonSettings = this.Factory.CreateRibbonButton();
            this.tabDocumentTemplateEditing.SuspendLayout();
            this.groupFilter.SuspendLayout();
            this.box1.SuspendLayout();
            this.groupMergeFields.SuspendLayout();
            this.groupSetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabDocumentTemplateEditing
            // 
            this.tabDocumentTemplateEditing.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tabDocumentTemplateEditing.Groups.Add(this.groupFilter);
            this.tabDocumentTemplateEditing.Groups.Add(this.groupMergeFields);
            this.tabDocumentTemplateEditing.Groups.Add(this.groupSetting);
            this.tabDocumentTemplateEditing.Label = "Beskedskabelon redigering";
            this.tabDocumentTemplateEditing.Name = "tabDocumentTemplateEditing";
            // 
            // groupFilter
            // 
            this.groupFilter.Items.Add(this.box1);
            this.groupFilter.Label = "Filter";
            this.groupFilter.Name = "groupFilter";
            // 
            // box1
            // 
            this.box1.Items.Add(this.mergeFieldsFilter);
            this.box1.Items.Add(this.buttonFilterMergeFields);
            this.box1.Name = "box1";
            // 
            // groupMergeFields
            // 
            this.groupMergeFields.Items.Add(this.mergeFieldsMenu);
            this.groupMergeFields.Items.Add(this.contentFieldsMenu);
            this.groupMergeFields.Items.Add(this.tableButton);
            this.groupMergeFields.Items.Add(this.dataMatrixButton);
            this.groupMergeFields.Items.Add(this.documentIdButton);
            this.groupMergeFields.Label = "Flettefelter";
            this.groupMergeFields.Name = "groupMergeFields";
            // 
            // documentIdButton
            // 
            this.documentIdButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.documentIdButton.Image = global::MYLetterPlugin.Word.Properties.Resources.icon_id;
            this.documentIdButton.Label = "Indsæt dokument ID";
            this.documentIdButton.Name = "documentIdButton";
            this.documentIdButton.ShowImage = true;
            this.documentIdButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.documentIdButton_Click);
            // 
            // groupSetting
            // 
            this.groupSetting.Items.Add(this.buttonSettings);
            this.groupSetting.Label = "Indstillinger";
            this.groupSetting.Name = "groupSetting";
            // 
            // mergeFieldsFilter
            // 
            this.mergeFieldsFilter.Image = global::MYLetterPlugin.Word.Properties.Resources.icon_search;
            this.mergeFieldsFilter.Label = " ";
            this.mergeFieldsFilter.MaxLength = 20;
            this.mergeFieldsFilter.Name = "mergeFieldsFilter";
            this.mergeFieldsFilter.ShowImage = true;
            this.mergeFieldsFilter.Text = null;
            // 
            // buttonFilterMergeFields
            // 
            this.buttonFilterMergeFields.Image = global::MYLetterPlugin.Word.Properties.Resources.icon_refresh;
            this.buttonFilterMergeFields.Label = " Refresh";
            this.buttonFilterMergeFields.Name = "buttonFilterMergeFields";
            this.buttonFilterMergeFields.ShowImage = true;
            this.buttonFilterMergeFields.ShowLabel = false;
            this.buttonFilterMergeFields.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonFilterMergeFields_Click);
            // 
            // mergeFieldsMenu
            // 
            this.mergeFieldsMenu.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.mergeFieldsMenu.Dynamic = true;
            this.mergeFieldsMenu.Enabled = false;
            this.mergeFieldsMenu.Image = global::MYLetterPlugin.Word.Properties.Resources.icon_merge_field;
            this.mergeFieldsMenu.Label = "Indsæt flettetekst";
            this.mergeFieldsMenu.Name = "mergeFieldsMenu";
            this.mergeFieldsMenu.ShowImage = true;
            // 
            // contentFieldsMenu
            // 
            this.contentFieldsMenu.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.contentFieldsMenu.Dynamic = true;
            this.contentFieldsMenu.Enabled = false;
            this.contentFieldsMenu.Image = global::MYLetterPlugin.Word.Properties.Resources.icon_content_field;
            this.contentFieldsMenu.Label = "Indsæt indholdselementet";
            this.contentFieldsMenu.Name = "contentFieldsMenu";
            this.contentFieldsMenu.ShowImage = true;
            // 
            // tableButton
            // 
            this.tableButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.tableButton.Enabled = false;
            this.tableButton.Image = global::MYLetterPlugin.Word.Properties.Resources.icon_table;
            this.tableButton.Label = "Indsæt tabel felt";
            this.tableButton.Name = "tableButton";
            this.tableButton.ShowImage = true;
            this.tableButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.tableButton_Click);
            // 
            // dataMatrixButton
            // 
            this.dataMatrixButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.dataMatrixButton.Enabled = false;
            this.dataMatrixButton.Image = global::MYLetterPlugin.Word.Properties.Resources.icon_data_matrix;
            this.dataMatrixButton.Label = "Indsæt stregkode";
            this.dataMatrixButton.Name = "dataMatrixButton";
            this.dataMatrixButton.ShowImage = true;
            this.dataMatrixButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.dataMatrixButton_Click);
            // 
            // buttonSettings
            // 
            this.buttonSettings.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.buttonSettings.Image = global::MYLetterPlugin.Word.Properties.Resources.icon_settings;
            this.buttonSettings.Label = "Indstillinger";
            this.buttonSettings.Name = "buttonSettings";
            this.buttonSettings.ShowImage = true;
            this.buttonSettings.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonSettings_Click);
            // 
            // DocumentTemplatesRibbon
            // 
            this.Name = "DocumentTemplatesRibbon";
            this.RibbonType = "Microsoft.Word.Document";
            this.Tabs.Add(this.tabDocumentTemplateEditing);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.DocumentTemplatesRibbon_Load);
            this.tabDocumentTemplateEditing.ResumeLayout(false);
            this.tabDocumentTemplateEditing.PerformLayout();
            this.groupFilter.ResumeLayout(false);
            this.groupFilter.PerformLayout();
            this.box1.ResumeLayout(false);
            this.box1.PerformLayout();
            this.groupMergeFields.ResumeLayout(false);
            this.groupMergeFields.PerformLayout();
            this.groupSetting.ResumeLayout(false);
            this.groupSetting.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tabDocumentTemplateEditing;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupFilter;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupMergeFields;
        internal Microsoft.Office.Tools.Ribbon.RibbonBox box1;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox mergeFieldsFilter;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupSetting;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton documentIdButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonFilterMergeFields;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu mergeFieldsMenu;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu contentFieldsMenu;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton tableButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton dataMatrixButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonSettings;

    }

    partial class ThisRibbonCollection
    {
        internal DocumentTemplatesRibbon DocumentTemplatesRibbon
        {
            get { return this.GetRibbon<DocumentTemplatesRibbon>(); }
        }
    }
}
