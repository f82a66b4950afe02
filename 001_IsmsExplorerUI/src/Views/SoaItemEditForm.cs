/*
 * Edits one Statement of Applicability item held in an SoaDTO: its ISO 27001 control, an adopted
 * Yes/No choice, a justification and a list of references. Setting DataContext copies the DTO into
 * the controls. OK validates the input, then copies the controls back into that same DTO and
 * closes with DialogResult.OK. The chosen ISO control is the exception: Browse writes it into the
 * DTO at once, so it is kept even after Cancel. References are stored in the DTO as one string
 * joined by Environment.NewLine and shown one per list row, and IsEditForm must be set before the
 * form loads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using IsmsExplorer.Model;
using IsmsExplorer.Model.Iso27001;
using IsmsExplorer.UI.Models.DTO;
using IsmsExplorer.Model.Documents;
using IsmsExplorer.Infrastructure;
using IsmsExplorer.UI.Common;
namespace IsmsExplorer.UI.Views
{
    public class SoaItemEditForm : RadForm
    {
        /// <summary>
        /// Telerik HTML-like markup, shown as the form caption in SoaItemEditForm_Load according to
        /// IsEditForm.
        /// </summary>
        private static readonly string LBL_TITLE_EDIT = "<html><b> Editing</b> Statement of Applicability item</html>";
        private static readonly string LBL_TITLE_CREATE = "<html><b> Creating</b> new Statement of Applicability item</html>";

        private IContainer components;
        private RadLabel radLabel1;
        private RadLabel radLabel2;
        private RadLabel radLabel3;
        private RadLabel radLabel4;
        private RadListControl lbReference;
        private RadSplitButton btnAddReference;
        private RadTextBox txtIsoControl;
        private RadDropDownList cbAdopted;
        private RadTextBoxControl txtJustification;
        private RadButton btnBrowseIsoControls;
        private RadMenuItem btnAddDocument;
        private RadMenuItem btnAddText;
        private RadButton btnOK;
        private RadButton btnCancel;
        private RadButton btnRemove;
        private SoaDTO _dataContext;

        /// <summary>
        /// When true, the item's control is fixed and Browse is disabled; it is read at load time
        /// and in the Browse handler.
        /// </summary>
        public bool IsEditForm { get; set; }
        /// <summary>
        /// The setter refreshes the controls only when a different instance is assigned, so
        /// reassigning the same DTO after editing it elsewhere leaves the UI stale.
        /// </summary>
        internal SoaDTO DataContext
        {
            get { return _dataContext; }
            set
            {
                if (value != _dataContext)
                {
                    _dataContext = value;
                    UpdateDataContext(updateUI: true, dto: _dataContext);
                }
            }
        }

        public SoaItemEditForm()
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
            btnAddReference.DefaultItemChanged += new EventHandler(btnAddReference_DefaultItemChanged);
            lbReference.SelectedIndexChanged += new PositionChangedEventHandler(lbReference_SelectedIndexChanged);
            // The control text can only change through Browse, which keeps it in step with
            // DataContext.Control.
            txtIsoControl.ReadOnly = true;
            // Set after the handler is attached, so DefaultItemChanged fires and the split button
            // caption becomes "Add Document".
            btnAddReference.DefaultItem = btnAddDocument;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            RadListDataItem listDataItem1 = new RadListDataItem();
            RadListDataItem listDataItem2 = new RadListDataItem();
            radLabel1 = new RadLabel();
            radLabel2 = new RadLabel();
            radLabel3 = new RadLabel();
            radLabel4 = new RadLabel();
            lbReference = new RadListControl();
            btnAddReference = new RadSplitButton();
            btnAddDocument = new RadMenuItem();
            btnAddText = new RadMenuItem();
            txtIsoControl = new RadTextBox();
            cbAdopted = new RadDropDownList();
            txtJustification = new RadTextBoxControl();
            btnBrowseIsoControls = new RadButton();
            btnOK = new RadButton();
            btnCancel = new RadButton();
            btnRemove = new RadButton();
            ((ISupportInitialize)radLabel1).BeginInit();
            ((ISupportInitialize)radLabel2).BeginInit();
            ((ISupportInitialize)radLabel3).BeginInit();
            ((ISupportInitialize)radLabel4).BeginInit();
            ((ISupportInitialize)lbReference).BeginInit();
            ((ISupportInitialize)btnAddReference).BeginInit();
            ((ISupportInitialize)txtIsoControl).BeginInit();
            ((ISupportInitialize)cbAdopted).BeginInit();
            ((ISupportInitialize)txtJustification).BeginInit();
            ((ISupportInitialize)btnBrowseIsoControls).BeginInit();
            ((ISupportInitialize)btnOK).BeginInit();
            ((ISupportInitialize)btnCancel).BeginInit();
            ((ISupportInitialize)btnRemove).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // radLabel1
            // 
            radLabel1.AutoSize = true;
            radLabel1.Location = new Point(11, 26);
            radLabel1.Name = "radLabel1";
            radLabel1.Size = new Size(67, 18);
            radLabel1.TabIndex = 0;
            radLabel1.Text = "ISO Control:";
            // 
            // radLabel2
            // 
            radLabel2.AutoSize = true;
            radLabel2.Location = new Point(26, 66);
            radLabel2.Name = "radLabel2";
            radLabel2.Size = new Size(52, 18);
            radLabel2.TabIndex = 1;
            radLabel2.Text = "Adopted:";
            // 
            // radLabel3
            // 
            radLabel3.AutoSize = true;
            radLabel3.Location = new Point(11, 105);
            radLabel3.Name = "radLabel3";
            radLabel3.Size = new Size(67, 18);
            radLabel3.TabIndex = 2;
            radLabel3.Text = "Justification:";
            // 
            // radLabel4
            // 
            radLabel4.AutoSize = true;
            radLabel4.Location = new Point(20, 224);
            radLabel4.Name = "radLabel4";
            radLabel4.Size = new Size(58, 18);
            radLabel4.TabIndex = 3;
            radLabel4.Text = "Reference:";
            // 
            // lbReference
            // 
            lbReference.Location = new Point(88, 224);
            lbReference.Name = "lbReference";
            lbReference.Size = new Size(676, 99);
            lbReference.TabIndex = 4;
            lbReference.Text = "radListControl1";
            // 
            // btnAddReference
            // 
            btnAddReference.Items.AddRange(new RadItem[] { btnAddDocument, btnAddText });
            btnAddReference.Location = new Point(779, 225);
            btnAddReference.Name = "btnAddReference";
            btnAddReference.Size = new Size(123, 24);
            btnAddReference.TabIndex = 5;
            // 
            // btnAddDocument
            // 
            btnAddDocument.AccessibleDescription = "Add Document";
            btnAddDocument.AccessibleName = "Add Document";
            btnAddDocument.Name = "btnAddDocument";
            btnAddDocument.Text = "Add Document";
            btnAddDocument.Visibility = ElementVisibility.Visible;
            btnAddDocument.Click += new EventHandler(btnAddDocument_Click);
            // 
            // btnAddText
            // 
            btnAddText.AccessibleDescription = "Add Text";
            btnAddText.AccessibleName = "Add Text";
            btnAddText.Name = "btnAddText";
            btnAddText.Text = "Add Text";
            btnAddText.Visibility = ElementVisibility.Visible;
            btnAddText.Click += new EventHandler(btnAddText_Click);
            // 
            // txtIsoControl
            // 
            txtIsoControl.Location = new Point(88, 25);
            txtIsoControl.Name = "txtIsoControl";
            txtIsoControl.Size = new Size(676, 20);
            txtIsoControl.TabIndex = 6;
            txtIsoControl.TabStop = false;
            // 
            // cbAdopted
            // 
            cbAdopted.DropDownStyle = RadDropDownStyle.DropDownList;
            listDataItem1.Text = "No";
            listDataItem1.TextWrap = true;
            listDataItem2.Text = "Yes";
            listDataItem2.TextWrap = true;
            cbAdopted.Items.Add(listDataItem1);
            cbAdopted.Items.Add(listDataItem2);
            cbAdopted.Location = new Point(88, 65);
            cbAdopted.Name = "cbAdopted";
            cbAdopted.Size = new Size(113, 20);
            cbAdopted.TabIndex = 7;
            // 
            // txtJustification
            // 
            txtJustification.AcceptsReturn = true;
            txtJustification.AutoScroll = true;
            txtJustification.Location = new Point(88, 105);
            txtJustification.Multiline = true;
            txtJustification.Name = "txtJustification";
            txtJustification.Size = new Size(676, 99);
            txtJustification.TabIndex = 8;
            // 
            // btnBrowseIsoControls
            // 
            btnBrowseIsoControls.Location = new Point(779, 25);
            btnBrowseIsoControls.Name = "btnBrowseIsoControls";
            btnBrowseIsoControls.Size = new Size(123, 24);
            btnBrowseIsoControls.TabIndex = 9;
            btnBrowseIsoControls.Text = "Browse";
            btnBrowseIsoControls.Click += new EventHandler(btnBrowseIsoControls_Click);
            // 
            // btnOK
            // 
            btnOK.Location = new Point(324, 397);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(110, 24);
            btnOK.TabIndex = 10;
            btnOK.Text = "OK";
            btnOK.Click += new EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            btnCancel.Location = new Point(485, 397);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(110, 24);
            btnCancel.TabIndex = 11;
            btnCancel.Text = "Cancel";
            btnCancel.Click += new EventHandler(btnCancel_Click);
            // 
            // btnRemove
            // 
            btnRemove.Location = new Point(779, 262);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new Size(123, 24);
            btnRemove.TabIndex = 12;
            btnRemove.Text = "Remove";
            btnRemove.Click += new EventHandler(btnRemove_Click);
            // 
            // SoaItemEditForm
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(918, 435);
            Controls.Add(btnRemove);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Controls.Add(btnBrowseIsoControls);
            Controls.Add(txtJustification);
            Controls.Add(cbAdopted);
            Controls.Add(txtIsoControl);
            Controls.Add(btnAddReference);
            Controls.Add(lbReference);
            Controls.Add(radLabel4);
            Controls.Add(radLabel3);
            Controls.Add(radLabel2);
            Controls.Add(radLabel1);
            Name = "SoaItemEditForm";
            RootElement.ApplyShapeToControl = true;
            Text = "SoaItemEditForm";
            ThemeName = "ControlDefault";
            Load += new EventHandler(SoaItemEditForm_Load);
            ((ISupportInitialize)radLabel1).EndInit();
            ((ISupportInitialize)radLabel2).EndInit();
            ((ISupportInitialize)radLabel3).EndInit();
            ((ISupportInitialize)radLabel4).EndInit();
            ((ISupportInitialize)lbReference).EndInit();
            ((ISupportInitialize)btnAddReference).EndInit();
            ((ISupportInitialize)txtIsoControl).EndInit();
            ((ISupportInitialize)cbAdopted).EndInit();
            ((ISupportInitialize)txtJustification).EndInit();
            ((ISupportInitialize)btnBrowseIsoControls).EndInit();
            ((ISupportInitialize)btnOK).EndInit();
            ((ISupportInitialize)btnCancel).EndInit();
            ((ISupportInitialize)btnRemove).EndInit();
            ((ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Falls back to an empty DTO so that Browse and ValidateInput always have a DataContext to
        /// read and write.
        /// </summary>
        private void SoaItemEditForm_Load(object sender, EventArgs e)
        {
            if (DataContext == null)
            {
                DataContext = new SoaDTO();
            }

            if (IsEditForm)
            {
                Text = string.Format(LBL_TITLE_EDIT, new object[0]);
                btnBrowseIsoControls.Enabled = false;
            }
            else
            {
                Text = string.Format(LBL_TITLE_CREATE, new object[0]);
                btnBrowseIsoControls.Enabled = true;
            }

            // Selecting the first row also raises SelectedIndexChanged, which enables or disables
            // Remove to match.
            lbReference.SelectedIndex = (lbReference.Items.Count > 0 ? 0 : -1);
        }

        private void btnAddReference_DefaultItemChanged(object sender, EventArgs e)
        {
            // The split button's caption follows whichever add action was used last, or "Add" when
            // there is none.
            btnAddReference.Text = (btnAddReference.DefaultItem != null ? btnAddReference.DefaultItem.Text : "Add");
        }

        /// <summary>
        /// Works in both directions. When updateUI is true, the DTO is copied into the controls and
        /// null shows a blank item. When it is false, the controls are copied into the DTO; Control
        /// is not written here because Browse already sets it directly.
        /// </summary>
        private void UpdateDataContext(bool updateUI, SoaDTO dto)
        {
            if (updateUI)
            {
                if (dto == null)
                {
                    dto = new SoaDTO();
                }

                UpdateIsoControl(updateUI: true, dto: dto);
                // Index 0 is "No" and index 1 is "Yes", matching the order the items are added in
                // InitializeComponent.
                cbAdopted.SelectedIndex = (dto.Adopted ? 1 : 0);
                if (!string.IsNullOrWhiteSpace(dto.Justification))
                {
                    txtJustification.Text = dto.Justification;
                }
                else
                {
                    txtJustification.Text = string.Empty;
                }
                UpdateReference(updateUI: true, dto: dto);
            }
            else
            {
                if (dto == null)
                {
                    throw new ArgumentException("dto");
                }
                // Any index other than 0 counts as adopted. OK never reaches this with -1 because
                // ValidateInput rejects it first.
                dto.Adopted = (cbAdopted.SelectedIndex == 0 ? false : true);
                dto.Justification = txtJustification.Text;
                UpdateReference(updateUI: false, dto: dto);
            }
        }

        private void UpdateIsoControl(bool updateUI, SoaDTO dto)
        {
            if (dto == null)
            {
                throw new ArgumentException("dto");
            }
            if (updateUI)
            {
                if (dto.Control != null)
                {
                    // Shown as ReferenceID and Name joined by " - ".
                    txtIsoControl.Text = string.Format("{0} - {1}", dto.Control.ReferenceID, dto.Control.Name);
                }
                else
                {
                    txtIsoControl.Text = string.Empty;
                }
            }
        }

        private void UpdateReference(bool updateUI, SoaDTO dto)
        {
            if (dto == null)
            {
                throw new ArgumentException("dto");
            }
            if (updateUI)
            {
                lbReference.Items.Clear();
                if (!string.IsNullOrWhiteSpace(dto.Reference))
                {
                    // RemoveEmptyEntries drops blank lines, so "a", an empty line, and "b" produce
                    // two rows.
                    string[] references = dto.Reference.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string reference in references)
                    {
                        RadListDataItem itemReference = new RadListDataItem(reference);
                        lbReference.Items.Add(itemReference);
                        // Selection moves to each new row, so it ends on the last reference.
                        lbReference.SelectedItem = itemReference;
                    }
                }
            }
            else
            {
                StringBuilder sb = new StringBuilder();
                RadListDataItem itemReference;
                foreach (var data in this.lbReference.Items)
                {
                    itemReference = data as RadListDataItem;
                    // Each row gets a newline after it; the extra one at the end is removed below.
                    sb.Append(itemReference.Text).Append(Environment.NewLine);
                }
                if (sb.Length > 0)
                {
                    // For rows "a" and "b", the builder holds "a\r\nb\r\n" on Windows and ends as
                    // "a\r\nb", the same format that UpdateReference splits when loading.
                    sb.Length -= Environment.NewLine.Length; //trim the last new line
                    dto.Reference = sb.ToString();
                }
                else
                {
                    // An empty list is stored as an empty string, not null.
                    dto.Reference = string.Empty;
                }
            }
        }

        private void btnAddDocument_Click(object sender, EventArgs e)
        {
            IsmsDocumentLink document = UIHelper.SelectIsmsDocument(this);
            // A URL that is already listed is not added a second time.
            if (document != null && !lbReference.Items.Contains(document.DocumentURL))
            {
                lbReference.Items.Add(document.DocumentURL);
            }
            // Runs even if no document was picked, so the split button's main click repeats this
            // action.
            btnAddReference.DefaultItem = btnAddDocument;
        }

        private void btnAddText_Click(object sender, EventArgs e)
        {
            string reference = UIHelper.GetTextDialog(this, "Enter the Reference here:", "Statement of Applicability item Reference", "<please enter text here - cannot be blank>");
            if (!string.IsNullOrWhiteSpace(reference))
            {
                // The text is trimmed before the duplicate check, so " x " and "x" count as the
                // same reference.
                reference = reference.Trim();
                if (!lbReference.Items.Contains(reference))
                {
                    RadListDataItem itemReference = new RadListDataItem(reference);
                    lbReference.Items.Add(itemReference);
                    lbReference.SelectedItem = itemReference;
                }
            }
            btnAddReference.DefaultItem = btnAddText;
        }

        private void btnBrowseIsoControls_Click(object sender, EventArgs e)
        {
            // Only works in create mode. Multi-select is off, so only the first returned control
            // is used.
            if (DataContext != null && !IsEditForm)
            {
                bool allowMultiSelect = false;
                List<Iso27001Control> isoControl = UIHelper.SelectIso27001Controls(this, allowMultiSelect);
                if (isoControl != null)
                {
                    // Written straight into the DTO, not through UpdateDataContext, so the choice
                    // survives Cancel.
                    DataContext.Control = isoControl[0];
                    UpdateIsoControl(updateUI: true, dto: DataContext);
                }
            }
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            int index = lbReference.SelectedIndex;
            if (index > -1)
            {
                lbReference.BeginUpdate();
                lbReference.Items.RemoveAt(index);
                lbReference.EndUpdate();
                // The removed position is passed to UIHelper.SelectNextAvailableItem, which picks
                // the row that becomes selected.
                lbReference.SelectedIndex = UIHelper.SelectNextAvailableItem(index, lbReference.Items);
            }
        }

        private void lbReference_SelectedIndexChanged(object sender, PositionChangedEventArgs e)
        {
            // Remove is usable only while a row is selected.
            btnRemove.Enabled = e.Position > -1;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // If validation fails the dialog stays open and the DTO is left unchanged.
            if (ValidateInput())
            {
                UpdateDataContext(updateUI: false, dto: DataContext);
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// A missing control or adopted choice is thrown and caught so that one message box reports
        /// it. A blank justification or an empty reference list is filled with "N/A" instead of
        /// being rejected, so after success both fields are non-empty.
        /// </summary>
        private bool ValidateInput()
        {
            bool result = true;
            try
            {
                if (DataContext.Control == null)
                {
                    throw new Exception("The ISO control cannot be blank");
                }
                if (cbAdopted.SelectedIndex < 0)
                {
                    throw new Exception("It has not been specified if control has been adopted or not");
                }
                if (string.IsNullOrWhiteSpace(txtJustification.Text))
                {
                    txtJustification.Text = "N/A";
                }
                if (lbReference.Items.Count <= 0)
                {
                    lbReference.Items.Add("N/A");
                }
            }
            catch (Exception ex)
            {
                result = false;
                UIHelper.ShowErrorMessage(this, ex.Message, "Input validation error");
            }
            return result;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing here skips UpdateDataContext, so edits in the controls are not copied to the
            // DTO.
            DialogResult = DialogResult.Cancel;
        }
    }
}
