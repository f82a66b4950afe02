// Stand-in for Telerik UI for WinForms, written from this project's callers
// (001_IsmsExplorerUI/src); built on System.Windows.Forms.
// The base form of every view.

using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.Keyboard;

namespace Telerik.WinControls.UI
{
    /// <summary>
    /// A plain System.Windows.Forms form: it adds the theme settings the designers set, the
    /// keyboard bindings, and a caption that drops html-like markup. It hides none of Form's
    /// members.
    /// </summary>
    public class RadForm : Form, ISupportInitialize
    {
        private readonly RootRadElement _rootElement = new RootRadElement();
        private readonly InputBindingsCollection _commandBindings = new InputBindingsCollection();

        public RootRadElement RootElement
        {
            get { return _rootElement; }
        }

        /// <summary>Theme name; the stand-in has one look and ignores it.</summary>
        public string ThemeName { get; set; }

        /// <summary>Key chords run by this form, whichever of its controls has the focus.</summary>
        public InputBindingsCollection CommandBindings
        {
            get { return _commandBindings; }
        }

        /// <summary>The caption; text starting with &lt;html&gt; is shown without its tags.</summary>
        public override string Text
        {
            get { return base.Text; }
            set { base.Text = HtmlText.ToPlain(value); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (_commandBindings.Process(keyData))
            {
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }
    }
}
