using System;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using IsmsExplorer.Model.AssetRegister;
using IsmsExplorer.Model.RiskRegister;
using IsmsExplorer.UI.Common;
using IsmsExplorer.UI.Models.DTO;

namespace IsmsExplorer.UI.Views
{
    /// <summary>
    /// Dialog that edits one ThreatAndTreatmentDTO: the threat of an asset and its treatment.
    /// Controls are loaded from DataContext when it is assigned and written back only on a
    /// validated OK.
    /// </summary>
    public partial class ThreatsAndTreatmentsEditForm : RadForm
    {
        private static readonly string LBL_TITLE_EDIT = "<html><b> Editing</b> Threat and Treatment</html>";
        private static readonly string LBL_TITLE_CREATE = "<html><b> Creating</b> new Threat and Treatment</html>";

        private ThreatAndTreatmentDTO _dataContext;

        public bool IsEditForm { get; set; }

        /// <summary>
        /// The asset the threat belongs to; shown read-only, and the asset of a new threat.
        /// </summary>
        public Asset Asset { get; set; }

        public ThreatAndTreatmentDTO DataContext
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

        public ThreatsAndTreatmentsEditForm()
        {
            InitializeComponent();
            StartPosition = FormStartPosition.CenterParent;
            txtAsset.ReadOnly = true;
        }

        private void ThreatsAndTreatmentsEditForm_Load(object sender, EventArgs e)
        {
            if (DataContext == null)
            {
                // Create mode: a new threat of the asset (ID 0) with an empty treatment, so the
                // treatment values typed here are kept; the DTO's treatment setters ignore writes
                // while it has none.
                DataContext = new ThreatAndTreatmentDTO(new Threat(0, Asset) { Treatment = new Treatment() });
            }
            Text = IsEditForm ? LBL_TITLE_EDIT : LBL_TITLE_CREATE;
            txtAsset.Text = (Asset != null ? Asset.Name : string.Empty);
        }

        private void UpdateDataContext(bool updateUI, ThreatAndTreatmentDTO dto)
        {
            if (updateUI)
            {
                if (dto == null || dto.Threat == null)
                {
                    return;
                }
                txtThreatIdentification.Text = dto.ThreatIdentification ?? string.Empty;
                txtThreatDescription.Text = dto.ThreatDescription ?? string.Empty;
                txtVulnerability.Text = dto.Vulnerability.ToString();
                txtLikelihood.Text = dto.Likelihood.ToString();
                txtImpact.Text = dto.Impact.ToString();
                txtV.Text = dto.V.ToString();
                txtL.Text = dto.L.ToString();
                txtI.Text = dto.I.ToString();
                txtReference.Text = dto.Reference ?? string.Empty;
            }
            else
            {
                // Every number is parsed before anything is written, so a rejected value leaves
                // the DTO as it was.
                int vulnerability = ParseValue(txtVulnerability, "Vulnerability");
                int likelihood = ParseValue(txtLikelihood, "Likelihood");
                int impact = ParseValue(txtImpact, "Impact");
                int v = ParseValue(txtV, "Managed Vulnerability");
                int l = ParseValue(txtL, "Managed Likelihood");
                int i = ParseValue(txtI, "Managed Impact");
                dto.ThreatIdentification = txtThreatIdentification.Text;
                dto.ThreatDescription = txtThreatDescription.Text;
                dto.Vulnerability = vulnerability;
                dto.Likelihood = likelihood;
                dto.Impact = impact;
                dto.V = v;
                dto.L = l;
                dto.I = i;
                dto.Reference = txtReference.Text;
            }
        }

        private static int ParseValue(RadTextBox textBox, string name)
        {
            int value;
            if (!int.TryParse(textBox.Text.Trim(), out value))
            {
                throw new Exception(string.Format("{0} must be a whole number", name));
            }
            return value;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                UpdateDataContext(updateUI: false, dto: DataContext);
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                UIHelper.ShowErrorMessage(this, ex.Message, "Input validation error");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
    }
}
