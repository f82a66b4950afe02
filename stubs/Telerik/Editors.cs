// Stand-in for Telerik UI for WinForms, written from this project's callers
// (001_IsmsExplorerUI/src); built on System.Windows.Forms.
// Labels, buttons, text editors, the date picker and the group box.

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// A text label. Text starting with &lt;html&gt; is drawn with its bold and coloured
    /// parts and without the tags; other text is drawn as it is. With AutoSize the label
    /// fits its text whenever the text changes.
    /// </summary>
    public class RadLabel : Control, ISupportInitialize
    {
        private List<HtmlText.Run> _runs = HtmlText.Parse(string.Empty);
        private Size _textSize;

        public RadLabel()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>The size of the text, measured when the text or the font changes.</summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return new Size(_textSize.Width + Padding.Horizontal, _textSize.Height + Padding.Vertical);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            _runs = HtmlText.Parse(Text);
            FitText();
            Invalidate();
            base.OnTextChanged(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            FitText();
            base.OnFontChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            HtmlText.Draw(e.Graphics, _runs, Font, Enabled ? ForeColor : SystemColors.GrayText,
                new PointF(Padding.Left, Padding.Top));
        }

        private void FitText()
        {
            _textSize = HtmlText.Measure(_runs, Font);
            if (AutoSize)
            {
                Size = GetPreferredSize(Size.Empty);
            }
        }
    }

    /// <summary>A push button; being a System.Windows.Forms button it can be a form's Accept or Cancel button.</summary>
    public class RadButton : Button, ISupportInitialize
    {
        public ContentAlignment ImageAlignment
        {
            get { return ImageAlign; }
            set { ImageAlign = value; }
        }

        public ContentAlignment TextAlignment
        {
            get { return TextAlign; }
            set { TextAlign = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// Base of the text editors: a control around a System.Windows.Forms editor that fills it.
    /// Text and TextChanged are the editor's, and focus goes on to the editor. The editor keeps
    /// its own tab stop, so the designers' TabStop = false on this control leaves it reachable
    /// with Tab.
    /// </summary>
    public abstract class TextEditorHost : Control, ISupportInitialize
    {
        internal TextEditorHost(TextBoxBase editor)
        {
            Editor = editor;
            Editor.Dock = DockStyle.Fill;
            Editor.TextChanged += (sender, e) => OnTextChanged(e);
            Controls.Add(Editor);
            BoundValueRefresh.Follow(this);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            BoundValueRefresh.WithoutWriteBack(this, () => base.OnHandleCreated(e));
        }

        internal TextBoxBase Editor { get; private set; }

        public override string Text
        {
            get { return Editor == null ? base.Text : Editor.Text; }
            set { Editor.Text = value ?? string.Empty; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Editor.Focus();
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Mono gives a new editor handle its one-line height again; fill this control anew.
            PerformLayout();
        }
    }

    /// <summary>
    /// A single-line text box. NullText is a grey hint shown, as it is, while the box is empty;
    /// it is never the Text.
    /// </summary>
    public class RadTextBox : TextEditorHost
    {
        private readonly Label _nullText = new Label();

        public RadTextBox()
            : base(new TextBox())
        {
            _nullText.ForeColor = SystemColors.GrayText;
            _nullText.UseMnemonic = false;
            _nullText.Visible = false;
            _nullText.Click += (sender, e) => Editor.Focus();
            Controls.Add(_nullText);
            _nullText.BringToFront();
        }

        public string NullText
        {
            get { return _nullText.Text; }
            set
            {
                _nullText.Text = value;
                ShowNullText();
            }
        }

        public bool ReadOnly
        {
            get { return Editor.ReadOnly; }
            set { Editor.ReadOnly = value; }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            ShowNullText();
            base.OnTextChanged(e);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            // Over the editor's text area, leaving room for its caret.
            _nullText.Bounds = new Rectangle(Editor.Left + 4, Editor.Top + 3,
                Math.Max(0, Editor.Width - 8), Math.Max(0, Editor.Height - 6));
        }

        private void ShowNullText()
        {
            _nullText.BackColor = Editor.BackColor;
            _nullText.Visible = Editor.TextLength == 0 && !string.IsNullOrEmpty(_nullText.Text);
        }
    }

    /// <summary>A multi-line text editor.</summary>
    public class RadTextBoxControl : TextEditorHost
    {
        public RadTextBoxControl()
            : base(new TextBox())
        {
        }

        private TextBox TextBox
        {
            get { return (TextBox)Editor; }
        }

        public bool Multiline
        {
            get { return TextBox.Multiline; }
            set { TextBox.Multiline = value; }
        }

        /// <summary>Enter starts a new line instead of pressing the form's default button.</summary>
        public bool AcceptsReturn
        {
            get { return TextBox.AcceptsReturn; }
            set { TextBox.AcceptsReturn = value; }
        }

        /// <summary>Shows a vertical scroll bar for text longer than the box.</summary>
        public bool AutoScroll
        {
            get { return TextBox.ScrollBars != ScrollBars.None; }
            set { TextBox.ScrollBars = value ? ScrollBars.Vertical : ScrollBars.None; }
        }
    }

    /// <summary>How RadMaskedEditBox reads its Mask.</summary>
    public enum MaskType
    {
        None,
        Standard
    }

    /// <summary>
    /// A text box that takes input through a mask in the System.Windows.Forms mask language
    /// (MaskType.Standard). Text is asked for with its '_' prompts, so an empty one-digit box
    /// reads "_" (Mono's MaskedTextBox leaves the prompts out and reads ""); AssetViewModel
    /// takes either as no value.
    /// </summary>
    public class RadMaskedEditBox : TextEditorHost
    {
        public RadMaskedEditBox()
            : base(new MaskedTextBox { TextMaskFormat = MaskFormat.IncludePromptAndLiterals })
        {
        }

        private MaskedTextBox MaskedTextBox
        {
            get { return (MaskedTextBox)Editor; }
        }

        public string Mask
        {
            get { return MaskedTextBox.Mask; }
            set { MaskedTextBox.Mask = value; }
        }

        public MaskType MaskType { get; set; }
    }

    /// <summary>
    /// A date picker. Value is the picked date and ValueChanged is raised when it changes.
    /// Text is not shown (the designer's date text is replaced by Value).
    /// </summary>
    public class RadDateTimePicker : Control, ISupportInitialize
    {
        private readonly DateTimePicker _picker = new DateTimePicker();

        public RadDateTimePicker()
        {
            _picker.Dock = DockStyle.Fill;
            _picker.ValueChanged += (sender, e) => OnValueChanged(e);
            Controls.Add(_picker);
            BoundValueRefresh.Follow(this);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            BoundValueRefresh.WithoutWriteBack(this, () => base.OnHandleCreated(e));
        }

        public event EventHandler ValueChanged;

        public DateTime Value
        {
            get { return _picker.Value; }
            set { _picker.Value = value; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            var handler = ValueChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            _picker.Focus();
        }
    }

    /// <summary>A frame with a caption (HeaderText) around its child controls.</summary>
    public class RadGroupBox : GroupBox, ISupportInitialize
    {
        private readonly RootRadElement _rootElement = new RootRadElement();

        public string HeaderText
        {
            get { return Text; }
            set { Text = value; }
        }

        public RootRadElement RootElement
        {
            get { return _rootElement; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
