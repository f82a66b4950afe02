// Stand-in for Telerik UI for WinForms (grid family), written from this project's callers
// (001_IsmsExplorerUI/src/Views); built on System.Windows.Forms.

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    /// <summary>A row of the grid; DataBoundItem is the bound item it shows.</summary>
    public class GridViewRowInfo
    {
        internal GridViewRowInfo(object dataBoundItem)
        {
            DataBoundItem = dataBoundItem;
        }

        public object DataBoundItem { get; private set; }
    }

    /// <summary>The type of RadGridView.SelectedRows.</summary>
    public class GridViewSelectedRowsCollection : ReadOnlyCollection<GridViewRowInfo>
    {
        internal GridViewSelectedRowsCollection(IList<GridViewRowInfo> rows)
            : base(rows)
        {
        }
    }

    /// <summary>A visual element with the fill keys the row-formatting handlers reset.</summary>
    public class LightVisualElement : VisualElement
    {
        public static readonly RadProperty DrawFillProperty = new RadProperty("DrawFill", true);
        public static readonly RadProperty NumberOfColorsProperty = new RadProperty("NumberOfColors", 1);
    }

    /// <summary>
    /// The element of a row handed to ViewRowFormatting. It starts with the grid's font; the
    /// colours and font a handler leaves set on it are used for that row's cells.
    /// </summary>
    public abstract class GridRowElement : LightVisualElement
    {
        private readonly Font _initialFont;

        internal GridRowElement(Font font)
        {
            _initialFont = font;
            Font = font;
        }

        internal void ApplyTo(DataGridViewCellStyle style)
        {
            if (IsLocalValue(BackColorProperty))
            {
                style.BackColor = BackColor;
            }
            if (IsLocalValue(ForeColorProperty))
            {
                style.ForeColor = ForeColor;
            }
            if (IsLocalValue(FontProperty) && Font != null && !Font.Equals(_initialFont) && !Font.Equals(style.Font))
            {
                style.Font = Font;
            }
        }
    }

    /// <summary>The element of the header row (column captions).</summary>
    public class GridTableHeaderRowElement : GridRowElement
    {
        internal GridTableHeaderRowElement(Font font)
            : base(font)
        {
        }
    }

    /// <summary>The element of a data row.</summary>
    internal class GridDataRowElement : GridRowElement
    {
        internal GridDataRowElement(Font font)
            : base(font)
        {
        }
    }
}
