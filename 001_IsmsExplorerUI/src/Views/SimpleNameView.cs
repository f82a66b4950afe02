/*
 * Prompts for a single name: the caller sets Title, Label and optional NullText before showing the
 * form, and reads NameText after it closes with OK.
 */
using System;
using System.Windows.Forms;

using Telerik.WinControls.UI;

namespace IsmsExplorer.UI.Views
{
    public partial class SimpleNameView : RadForm
    {
        private string _title = string.Empty;
        private string _label = string.Empty;
        private string _nullText = string.Empty;

        #region Properties

        public string NameText
        {
            get { return _nameText; }
            set { _nameText = value; }
        }
        private string _nameText = string.Empty;

        public string NullText
        {
            get { return _nullText; }
            set { _nullText = value; }
        }

        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public string Title
        {
            get { return _title; }
            set { _title = value; }
        }
        #endregion

        public SimpleNameView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The properties are copied into the controls only here, so changes made after the form
        /// has loaded are not shown.
        /// </summary>
        private void SimpleNameView_Load(object sender, EventArgs e)
        {
            this.Text = string.IsNullOrEmpty(Title) ? string.Empty : Title;
            lblLabel.Text = Label;
            if (!string.IsNullOrEmpty(NullText))
            {
                txtName.NullText = NullText;
            }
            UpdateUI();
        }

        private void UpdateUI()
        {
            // OK is enabled whenever the box holds any text; whitespace-only text passes this
            // check and becomes an empty NameText after the trim on OK.
            btnOK.Enabled = !string.IsNullOrEmpty(txtName.Text);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            NameText = txtName.Text.Trim();
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancel leaves NameText at whatever value it held before.
            this.DialogResult = DialogResult.Cancel;
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            UpdateUI();
        }
    }
}
