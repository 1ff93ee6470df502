/*
 * The host builds ThisAddIn with its Word application and then calls Startup. Startup fills the
 * static Globals with this add-in, an ApplicationFactory and a ribbon collection holding one
 * DocumentTemplatesRibbon, and returns that collection. Code such as the dialogs reaches Word
 * through Globals.ThisAddIn.Application, so Startup must run before it.
 */
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Tools.Word;

namespace MYLetterPlugin.Word
{
    /// <summary>
    /// The add-in's start: Word creates it with its application and calls Startup, which creates
    /// the ribbon and hands it back.
    /// </summary>
    public partial class ThisAddIn
    {
        private Microsoft.Office.Interop.Word.Application application;

        public ThisAddIn(Microsoft.Office.Interop.Word.Application application)
        {
            this.application = application;
        }

        public Microsoft.Office.Interop.Word.Application Application
        {
            get { return application; }
        }

        public RibbonCollectionBase Startup()
        {
            Globals.ThisAddIn = this;
            Globals.Factory = new ApplicationFactory();
            // ThisAddIn and Factory are put into Globals on the lines above, before
            // DocumentTemplatesRibbon is constructed, so its constructor can already read them.
            Globals.Ribbons = new ThisRibbonCollection(new DocumentTemplatesRibbon());
            return Globals.Ribbons;
        }
    }

    internal sealed partial class Globals
    {
        /// <summary>
        /// These static fields stay null until Startup sets them.
        /// </summary>
        private static ThisAddIn thisAddIn;
        private static ApplicationFactory factory;
        private static ThisRibbonCollection ribbons;

        internal static ThisAddIn ThisAddIn
        {
            get { return thisAddIn; }
            set { thisAddIn = value; }
        }

        internal static ApplicationFactory Factory
        {
            get { return factory; }
            set { factory = value; }
        }

        internal static ThisRibbonCollection Ribbons
        {
            get { return ribbons; }
            set { ribbons = value; }
        }
    }

    internal sealed partial class ThisRibbonCollection : RibbonCollectionBase
    {
        /// <summary>
        /// params lets the collection take any number of ribbons; Startup passes one.
        /// </summary>
        internal ThisRibbonCollection(params RibbonBase[] ribbons) : base(ribbons)
        {
        }
    }
}
