// Stand-in for DevExpress.Utils (not available here): the enums, display formats, appearance,
// super tooltips and the image collection that Rebounder uses, on System.Drawing.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }

    public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindowsLogo }

    public enum FormatType { None, Numeric, DateTime, Custom }

    /// <summary>
    /// A .NET format string applied to a value when FormatType is not None.
    /// </summary>
    public class FormatInfo
    {
        public string FormatString { get; set; } = string.Empty;
        public FormatType FormatType { get; set; }

        public string GetDisplayText(object value)
        {
            if (value == null) return string.Empty;
            if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)) return Convert.ToString(value);
            return string.Format("{0:" + FormatString + "}", value);
        }
    }

    public class AppearanceObject
    {
        public static Font DefaultFont { get { return System.Windows.Forms.Control.DefaultFont; } }

        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public Image Image { get; set; }
    }

    public class ToolTipItem
    {
        public string Text { get; set; }
    }

    public class ToolTipTitleItem : ToolTipItem
    {
    }

    /// <summary>
    /// A tooltip made of items; shown as their texts, one a line.
    /// </summary>
    public class SuperToolTip
    {
        public List<ToolTipItem> Items { get; } = new List<ToolTipItem>();

        internal string ToText()
        {
            List<string> lines = new List<string>();
            foreach (ToolTipItem item in Items)
            {
                if (!string.IsNullOrEmpty(item.Text)) lines.Add(item.Text);
            }
            return string.Join(Environment.NewLine, lines);
        }
    }

    /// <summary>
    /// Serialized images of an ImageCollection, as a resource holds them.
    /// </summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
        internal List<Image> Images = new List<Image>();
    }

    /// <summary>
    /// The images of an ImageCollection with their key names.
    /// </summary>
    public class ImageCollectionImages : List<Image>
    {
        private readonly ImageCollection _owner;
        private readonly Dictionary<int, string> _keys = new Dictionary<int, string>();

        internal ImageCollectionImages(ImageCollection owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Names the image at index; missing images up to index are filled with blank placeholders.
        /// </summary>
        public void SetKeyName(int index, string name)
        {
            while (Count <= index) Add(_owner.Placeholder);
            _keys[index] = name;
        }
    }

    /// <summary>
    /// A list of images of one size, indexed by bar items; a missing image is a blank placeholder.
    /// </summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        private Image _placeholder;

        public ImageCollection(IContainer container)
        {
            Images = new ImageCollectionImages(this);
            container.Add(this);
        }

        public ImageCollectionImages Images { get; private set; }

        public ImageCollectionStreamer ImageStream
        {
            get
            {
                ImageCollectionStreamer streamer = new ImageCollectionStreamer();
                streamer.Images.AddRange(Images);
                return streamer;
            }
            set
            {
                Images.Clear();
                if (value != null) Images.AddRange(value.Images);
            }
        }

        /// <summary>
        /// The blank image that stands for missing art: a transparent 16x16 bitmap, so an item
        /// keeps the layout it has with its picture.
        /// </summary>
        internal Image Placeholder
        {
            get
            {
                if (_placeholder == null) _placeholder = new Bitmap(16, 16);
                return _placeholder;
            }
        }

        internal Image GetImage(int index)
        {
            if (index < 0) return null;
            if (index < Images.Count && Images[index] != null) return Images[index];
            return Placeholder;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
