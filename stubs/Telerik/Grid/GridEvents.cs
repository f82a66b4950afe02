// Stand-in for Telerik UI for WinForms (grid family), written from this project's callers
// (001_IsmsExplorerUI/src/Views); built on System.Windows.Forms.

using System;
using System.ComponentModel;

namespace Telerik.WinControls.UI
{
    public delegate void RowFormattingEventHandler(object sender, RowFormattingEventArgs e);

    /// <summary>Raised for the header row and for each data row before it is painted.</summary>
    public class RowFormattingEventArgs : EventArgs
    {
        public RowFormattingEventArgs(GridRowElement rowElement)
        {
            RowElement = rowElement;
        }

        public GridRowElement RowElement { get; private set; }
    }

    public delegate void ContextMenuOpeningEventHandler(object sender, ContextMenuOpeningEventArgs e);

    /// <summary>
    /// Raised on a right click in the grid. The grid has no menu of its own, so ContextMenu starts
    /// out null; a menu a handler puts there is shown at the mouse unless Cancel is set.
    /// </summary>
    public class ContextMenuOpeningEventArgs : CancelEventArgs
    {
        public RadContextMenu ContextMenu { get; set; }
    }

    public delegate void GridViewCellEventHandler(object sender, GridViewCellEventArgs e);

    /// <summary>Raised on a double click on a data cell; the row is already current.</summary>
    public class GridViewCellEventArgs : EventArgs
    {
    }
}

namespace Telerik.WinControls.UI.Data
{
    public delegate void PositionChangedEventHandler(object sender, PositionChangedEventArgs e);

    /// <summary>Position is the new selected index, -1 for none.</summary>
    public class PositionChangedEventArgs : EventArgs
    {
        public PositionChangedEventArgs(int position)
        {
            Position = position;
        }

        public int Position { get; private set; }
    }
}
