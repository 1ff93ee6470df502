// Stand-in for Word's object model (Microsoft.Office.Interop.Word) and the Office enums
// (Microsoft.Office.Core) that the add-in calls. A document keeps what is inserted, in order: merge
// field names as strings and text boxes as Shapes.
using System.Collections.Generic;
using Microsoft.Office.Core;

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize
    {
        RibbonControlSizeRegular,
        RibbonControlSizeLarge
    }

    public enum MsoTextOrientation
    {
        msoTextOrientationHorizontal = 1
    }

    public enum MsoTriState
    {
        msoFalse = 0,
        msoCTrue = 1
    }
}

namespace Microsoft.Office.Interop.Word
{
    public delegate void ApplicationEvents4_DocumentChangeEventHandler();

    public enum WdInformation
    {
        wdHorizontalPositionRelativeToPage = 5,
        wdVerticalPositionRelativeToPage = 6
    }

    public class Application
    {
        private Document activeDocument;
        private Selection selection;

        public event ApplicationEvents4_DocumentChangeEventHandler DocumentChange;

        public Document ActiveDocument
        {
            get { return activeDocument; }
        }

        public Selection Selection
        {
            get { return selection; }
        }

        /// <summary>
        /// Opens a document from a folder path as Document.Path gives it, with the selection at
        /// its start, and raises DocumentChange.
        /// </summary>
        public void Open(string path)
        {
            activeDocument = new Document(path);
            selection = new Selection(activeDocument.Content);
            if (DocumentChange != null)
                DocumentChange();
        }
    }

    public class Document
    {
        private string path;
        private List<object> content = new List<object>();
        private MailMerge mailMerge = new MailMerge();
        private Shapes shapes = new Shapes();

        public Document(string path)
        {
            this.path = path;
        }

        public string Path
        {
            get { return path; }
        }

        public List<object> Content
        {
            get { return content; }
        }

        public MailMerge MailMerge
        {
            get { return mailMerge; }
        }

        public Shapes Shapes
        {
            get { return shapes; }
        }
    }

    public class Range
    {
        private List<object> content;

        public Range(List<object> content)
        {
            this.content = content;
        }

        public List<object> Content
        {
            get { return content; }
        }
    }

    public class Selection
    {
        private List<object> content;

        public Selection(List<object> content)
        {
            this.content = content;
        }

        /// <summary>
        /// Each Range here is a fresh view of the whole document list, so every insert lands at its
        /// end and the selection never moves; in Word a range is a span of the document and an
        /// added field takes its place.
        /// </summary>
        public Range Range
        {
            get { return new Range(content); }
        }

        /// <summary>
        /// The selection stays at the top left corner of the page's text, one inch in.
        /// </summary>
        public float get_Information(WdInformation type)
        {
            // The type argument is ignored, so horizontal and vertical both give 72 points,
            // whereas Word returns the selection's actual position for the kind of information
            // asked.
            return 72;
        }
    }

    public class MailMerge
    {
        private MailMergeFields fields = new MailMergeFields();

        public MailMergeFields Fields
        {
            get { return fields; }
        }
    }

    public class MailMergeFields
    {
        public void Add(Range range, string name)
        {
            // Only the field's name is kept, as a plain string, whereas Word inserts a MERGEFIELD
            // field with that name into the text.
            range.Content.Add(name);
        }
    }

    public class Shapes
    {
        public Shape AddTextbox(MsoTextOrientation orientation, float left, float top, float width, float height, Range anchor)
        {
            Shape shape = new Shape(left, top, width, height);
            anchor.Content.Add(shape);
            return shape;
        }
    }

    public class Shape
    {
        private string name;
        private float left;
        private float top;
        private float width;
        private float height;
        private MsoTriState lockAspectRatio;
        private TextFrame textFrame = new TextFrame();

        public Shape(float left, float top, float width, float height)
        {
            this.left = left;
            this.top = top;
            this.width = width;
            this.height = height;
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public float Left
        {
            get { return left; }
        }

        public float Top
        {
            get { return top; }
        }

        public float Width
        {
            get { return width; }
        }

        public float Height
        {
            get { return height; }
        }

        public MsoTriState LockAspectRatio
        {
            get { return lockAspectRatio; }
            set { lockAspectRatio = value; }
        }

        public TextFrame TextFrame
        {
            get { return textFrame; }
        }
    }

    public class TextFrame
    {
        private int wordWrap;
        private float marginBottom = 3.6f;
        private float marginTop = 3.6f;
        private float marginLeft = 7.2f;
        private float marginRight = 7.2f;
        private Range textRange = new Range(new List<object>());

        public int WordWrap
        {
            get { return wordWrap; }
            set { wordWrap = value; }
        }

        public float MarginBottom
        {
            get { return marginBottom; }
            set { marginBottom = value; }
        }

        public float MarginTop
        {
            get { return marginTop; }
            set { marginTop = value; }
        }

        public float MarginLeft
        {
            get { return marginLeft; }
            set { marginLeft = value; }
        }

        public float MarginRight
        {
            get { return marginRight; }
            set { marginRight = value; }
        }

        public Range TextRange
        {
            get { return textRange; }
        }
    }
}
