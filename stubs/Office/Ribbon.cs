// Stand-in for the VSTO runtime's ribbon (Microsoft.Office.Tools.Ribbon and the Word application
// factory): only the types and members that the add-in calls. The host window shows these controls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools.Word
{
    public class ApplicationFactory
    {
        private RibbonFactory ribbonFactory = new RibbonFactory();

        public RibbonFactory GetRibbonFactory()
        {
            return ribbonFactory;
        }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);
    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);

    public class RibbonControlEventArgs : EventArgs
    {
    }

    public class RibbonUIEventArgs : EventArgs
    {
    }

    public enum RibbonControlIdType
    {
        Custom,
        Office
    }

    public class RibbonFactory
    {
        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }
        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }
        public RibbonBox CreateRibbonBox() { return new RibbonBox(); }
        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }
        public RibbonEditBox CreateRibbonEditBox() { return new RibbonEditBox(); }
        public RibbonMenu CreateRibbonMenu() { return new RibbonMenu(); }
    }

    /// <summary>
    /// The add-in's request callbacks may change these lists on another thread than the one that
    /// reads them, so each call takes a lock and enumeration walks a copy.
    /// </summary>
    public class RibbonList<T> : IEnumerable<T>
    {
        private List<T> items = new List<T>();

        public void Add(T item)
        {
            lock (items)
            {
                items.Add(item);
            }
        }

        public void Clear()
        {
            lock (items)
            {
                items.Clear();
            }
        }

        public IEnumerator<T> GetEnumerator()
        {
            lock (items)
            {
                return items.ToList().GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class RibbonBase : IDisposable
    {
        private RibbonFactory factory;
        private RibbonList<RibbonTab> tabs = new RibbonList<RibbonTab>();
        private string name;
        private string ribbonType;

        public event RibbonUIEventHandler Load;

        public RibbonBase(RibbonFactory factory)
        {
            this.factory = factory;
        }

        public RibbonFactory Factory
        {
            get { return factory; }
        }

        public RibbonList<RibbonTab> Tabs
        {
            get { return tabs; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string RibbonType
        {
            get { return ribbonType; }
            set { ribbonType = value; }
        }

        /// <summary>
        /// Raised by the host once the ribbon is shown, as Word raises Load.
        /// </summary>
        public void OnLoad()
        {
            if (Load != null)
                Load(this, new RibbonUIEventArgs());
        }

        /// <summary>
        /// These three do nothing in this stub, and neither do RibbonControl's three below, whereas
        /// in VSTO they pause and resume the ribbon's layout logic while its controls are set up.
        /// </summary>
        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }

        public void Dispose()
        {
            Dispose(true);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }

    public class RibbonCollectionBase
    {
        private RibbonBase[] ribbons;

        public RibbonCollectionBase(params RibbonBase[] ribbons)
        {
            this.ribbons = ribbons;
        }

        public RibbonBase[] Ribbons
        {
            get { return ribbons; }
        }

        protected T GetRibbon<T>() where T : RibbonBase
        {
            return ribbons.OfType<T>().FirstOrDefault();
        }
    }

    public class RibbonControlId
    {
        private RibbonControlIdType controlIdType;

        public RibbonControlIdType ControlIdType
        {
            get { return controlIdType; }
            set { controlIdType = value; }
        }
    }

    /// <summary>
    /// What tabs, groups, boxes, buttons, menus and edit boxes share.
    /// </summary>
    public class RibbonControl
    {
        private string name;
        private string label;
        private bool enabled = true;
        private object tag;
        private Image image;
        private bool showImage;
        private bool showLabel = true;
        private string superTip;
        private RibbonControlSize controlSize;
        private RibbonList<RibbonControl> items = new RibbonList<RibbonControl>();

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public Image Image
        {
            get { return image; }
            set { image = value; }
        }

        public bool ShowImage
        {
            get { return showImage; }
            set { showImage = value; }
        }

        public bool ShowLabel
        {
            get { return showLabel; }
            set { showLabel = value; }
        }

        public string SuperTip
        {
            get { return superTip; }
            set { superTip = value; }
        }

        public RibbonControlSize ControlSize
        {
            get { return controlSize; }
            set { controlSize = value; }
        }

        /// <summary>
        /// Every control here carries an Items list, even buttons and edit boxes; in VSTO only
        /// containers such as groups, boxes and menus have one.
        /// </summary>
        public RibbonList<RibbonControl> Items
        {
            get { return items; }
        }

        public void SuspendLayout() { }
        public void ResumeLayout(bool performLayout) { }
        public void PerformLayout() { }
    }

    public class RibbonTab : RibbonControl
    {
        private RibbonList<RibbonGroup> groups = new RibbonList<RibbonGroup>();
        private RibbonControlId controlId = new RibbonControlId();

        public RibbonList<RibbonGroup> Groups
        {
            get { return groups; }
        }

        public RibbonControlId ControlId
        {
            get { return controlId; }
        }
    }

    public class RibbonGroup : RibbonControl
    {
    }

    public class RibbonBox : RibbonControl
    {
    }

    public class RibbonButton : RibbonControl
    {
        public event RibbonControlEventHandler Click;

        /// <summary>
        /// A click on a disabled button does nothing, as in Word.
        /// </summary>
        public void PerformClick()
        {
            if (Enabled && Click != null)
                Click(this, new RibbonControlEventArgs());
        }
    }

    public class RibbonMenu : RibbonControl
    {
        private bool dynamic;

        /// <summary>
        /// Dynamic is only stored here, and any menu's Items can change at any time, whereas VSTO
        /// lets a menu's items change after the ribbon is loaded only when Dynamic is true.
        /// </summary>
        public bool Dynamic
        {
            get { return dynamic; }
            set { dynamic = value; }
        }
    }

    public class RibbonEditBox : RibbonControl
    {
        private int maxLength;
        private string text;

        public int MaxLength
        {
            get { return maxLength; }
            set { maxLength = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }
    }
}
