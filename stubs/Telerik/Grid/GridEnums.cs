// Stand-in for Telerik UI for WinForms (grid family), written from this project's callers
// (001_IsmsExplorerUI/src/Views); built on System.Windows.Forms.

namespace Telerik.WinControls.UI
{
    /// <summary>How a click selects in the grid; the views only use whole-row selection.</summary>
    public enum GridViewSelectionMode
    {
        FullRowSelect
    }

    /// <summary>How the columns share the grid's width.</summary>
    public enum GridViewAutoSizeColumnsMode
    {
        None,
        Fill
    }

    /// <summary>What a column's BestFit() measures.</summary>
    public enum BestFitColumnMode
    {
        None,
        HeaderCells,
        DisplayedDataCells
    }

    /// <summary>The comparisons a ConditionalFormattingObject makes against its value.</summary>
    public enum ConditionTypes
    {
        Equal,
        Greater,
        LessOrEqual
    }
}
