// Stand-in for Word's window: loads the add-in through its start as Word does, shows its ribbon
// tabs with plain controls, opens a document from the folder path given as the first argument
// (none: a document with no path) and shows what the document holds.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Word;
using Microsoft.Office.Tools.Ribbon;
using MYLetterPlugin.Word;

namespace MYLetterPlugin.Stubs
{
    public class WordWindow : Form
    {
        private Microsoft.Office.Interop.Word.Application application = new Microsoft.Office.Interop.Word.Application();
        private Dictionary<Control, RibbonControl> ribbonControls = new Dictionary<Control, RibbonControl>();
        private TextBox documentView = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };

        [STAThread]
        public static void Main(string[] args)
        {
            System.Windows.Forms.Application.Run(new WordWindow(args.Length > 0 ? args[0] : ""));
        }

        /// <summary>
        /// Starts the add-in with the application and raises each ribbon's Load.
        /// </summary>
        public static RibbonCollectionBase LoadAddIn(Microsoft.Office.Interop.Word.Application application)
        {
            RibbonCollectionBase ribbons = new ThisAddIn(application).Startup();
            foreach (RibbonBase ribbon in ribbons.Ribbons)
                ribbon.OnLoad();
            return ribbons;
        }

        public WordWindow(string path)
        {
            Text = "Word";
            ClientSize = new Size(1200, 600);
            FlowLayoutPanel ribbonPanel = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            foreach (RibbonBase ribbon in LoadAddIn(application).Ribbons)
            {
                foreach (RibbonTab tab in ribbon.Tabs)
                {
                    Label tabLabel = new Label { Text = tab.Label, AutoSize = true, Font = new Font(Font, FontStyle.Bold) };
                    ribbonPanel.Controls.Add(tabLabel);
                    ribbonPanel.SetFlowBreak(tabLabel, true);
                    foreach (RibbonGroup group in tab.Groups)
                    {
                        GroupBox groupBox = new GroupBox { Text = group.Label, AutoSize = true };
                        FlowLayoutPanel groupPanel = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Location = new Point(6, 18) };
                        AddControls(groupPanel, group.Items);
                        groupBox.Controls.Add(groupPanel);
                        ribbonPanel.Controls.Add(groupBox);
                    }
                }
            }
            Controls.Add(documentView);
            Controls.Add(ribbonPanel);
            // The add-in's request callbacks change the ribbon when the service answers, so the
            // window reads it again at each tick.
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (sender, e) => ShowRibbonAndDocument();
            timer.Start();
            Shown += (sender, e) => application.Open(path);
        }

        private void AddControls(Control parent, IEnumerable<RibbonControl> items)
        {
            foreach (RibbonControl item in items)
            {
                Control control;
                if (item is RibbonBox)
                {
                    control = new FlowLayoutPanel { AutoSize = true };
                    AddControls(control, item.Items);
                }
                else if (item is RibbonEditBox)
                {
                    TextBox textBox = new TextBox { Width = 120 };
                    // The ribbon edit box's text follows each keystroke and no event is raised,
                    // whereas in Word the text is committed when editing ends and raises
                    // TextChanged.
                    textBox.TextChanged += (sender, e) => ((RibbonEditBox)item).Text = textBox.Text;
                    control = textBox;
                }
                else
                {
                    Button button = new Button { Text = item.ShowLabel ? item.Label : "", Image = item.ShowImage ? item.Image : null, TextImageRelation = TextImageRelation.ImageAboveText, AutoSize = true };
                    button.Click += (sender, e) => ClickRibbonControl(item, button);
                    control = button;
                }
                ribbonControls[control] = item;
                parent.Controls.Add(control);
            }
        }

        private void ClickRibbonControl(RibbonControl item, Control control)
        {
            if (item is RibbonMenu)
            {
                // A dynamic menu's items are made anew each time it opens.
                ContextMenuStrip menu = new ContextMenuStrip { ShowItemToolTips = true };
                AddMenuItems(menu.Items, item.Items);
                menu.Show(control, 0, control.Height);
            }
            else
            {
                ((RibbonButton)item).PerformClick();
                ShowRibbonAndDocument();
            }
        }

        private void AddMenuItems(ToolStripItemCollection menuItems, IEnumerable<RibbonControl> items)
        {
            foreach (RibbonControl item in items)
            {
                ToolStripMenuItem menuItem = new ToolStripMenuItem(item.Label) { Enabled = item.Enabled, ToolTipText = item.SuperTip };
                if (item is RibbonMenu)
                    AddMenuItems(menuItem.DropDownItems, item.Items);
                else
                    menuItem.Click += (sender, e) => ClickRibbonControl(item, menuItem.Owner);
                menuItems.Add(menuItem);
            }
        }

        private void ShowRibbonAndDocument()
        {
            // Only Enabled is copied at each refresh, so later changes to a control's label or
            // image, or to the items of a group or box, don't show here, while Word's ribbon shows
            // them; menus are the exception, since they are rebuilt each time they open.
            foreach (KeyValuePair<Control, RibbonControl> pair in ribbonControls)
                pair.Key.Enabled = pair.Value.Enabled;
            Document document = application.ActiveDocument;
            string text = document == null ? "" : "Dokument: " + document.Path + Environment.NewLine + Describe(document.Content);
            if (documentView.Text != text)
                documentView.Text = text;
        }

        private static string Describe(List<object> content)
        {
            return String.Join(Environment.NewLine, content.Select(item =>
            {
                Shape shape = item as Shape;
                if (shape == null)
                    return "«" + item + "»";
                return String.Format("Tekstboks {0} ved ({1}, {2}), {3} x {4}: {5}", shape.Name, shape.Left, shape.Top, shape.Width, shape.Height,
                    Describe(shape.TextFrame.TextRange.Content));
            }));
        }
    }
}
