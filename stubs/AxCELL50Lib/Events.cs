// Stand-in for the event arguments, handler delegates and constants of the Cell50 spreadsheet
// ActiveX (AxCELL50Lib); written from how this program's code uses them.
namespace AxCELL50Lib
{
    /// <summary>Input types for SetCellInput: 0 normal, 1 text, 2 number, 3 check box, 4 button, 5 read-only.</summary>
    public enum InputTypes
    {
        CELL_INPUTTYPE_DOUBLE = 2,
        CELL_INPUTTYPE_NULL = 5
    }

    /// <summary>Text styles for SetCellTextStyle: 0 one line, 2 wrapped, 3 wrapped over a bottom rule.</summary>
    public enum psTextStyle
    {
        PS_TEXTSTYLE_BORDER_BOTTOM = 3
    }

    /// <summary>Alignment bits for SetCellAlign: 1 left, 2 right, 4 centre, 8 top, 16 bottom, 32 middle, 64 word break.</summary>
    public class CellAlignValue
    {
        public int Center = 4;
        public int Middle = 32;
        public int Wordbreak = 64;
    }

    public class _DCell2000Events_AllowDelCellEvent
    {
        public int col, row, approve = 1;
        public _DCell2000Events_AllowDelCellEvent(int col, int row) { this.col = col; this.row = row; }
    }

    public class _DCell2000Events_AllowEditCellEvent
    {
        public int col, row, approve = 1;
        public _DCell2000Events_AllowEditCellEvent(int col, int row) { this.col = col; this.row = row; }
    }

    public class _DCell2000Events_AllowSizeColEvent
    {
        public int col, approve = 1;
        public _DCell2000Events_AllowSizeColEvent(int col) { this.col = col; }
    }

    public class _DCell2000Events_ButtonCellClickedEvent
    {
        public int col, row;
        public _DCell2000Events_ButtonCellClickedEvent(int col, int row) { this.col = col; this.row = row; }
    }

    public class _DCell2000Events_CheckCellChangedEvent
    {
        public int col, row;
        public _DCell2000Events_CheckCellChangedEvent(int col, int row) { this.col = col; this.row = row; }
    }

    public class _DCell2000Events_DropCellSelectedEvent
    {
        public int col, row;
        public _DCell2000Events_DropCellSelectedEvent(int col, int row) { this.col = col; this.row = row; }
    }

    public class _DCell2000Events_EditFinishEvent
    {
        public string text;
        public int approve = 1;
        public _DCell2000Events_EditFinishEvent(string text) { this.text = text; }
    }

    public class _DCell2000Events_KeyDownEvent
    {
        /// <summary>shift: 1 Shift, 2 Ctrl, 4 Alt.</summary>
        public int keyCode, shift;
        public _DCell2000Events_KeyDownEvent(int keyCode, int shift) { this.keyCode = keyCode; this.shift = shift; }
    }

    public class _DCell2000Events_MenuCommandEvent
    {
        public int itemid;
        public _DCell2000Events_MenuCommandEvent(int itemid) { this.itemid = itemid; }
    }

    public class _DCell2000Events_MenuStartEvent
    {
        /// <summary>section: 0 cells, 1 sheet labels, 2 top label, 3 side label.</summary>
        public int section;
        public _DCell2000Events_MenuStartEvent(int section) { this.section = section; }
    }

    public class _DCell2000Events_MouseDClickEvent
    {
        public int col, row;
        public _DCell2000Events_MouseDClickEvent(int col, int row) { this.col = col; this.row = row; }
    }

    public class _DCell2000Events_SelChangedEvent
    {
        public int oldcol, oldrow, newcol, newrow;
        public _DCell2000Events_SelChangedEvent(int oldcol, int oldrow, int newcol, int newrow)
        {
            this.oldcol = oldcol; this.oldrow = oldrow; this.newcol = newcol; this.newrow = newrow;
        }
    }

    public delegate void _DCell2000Events_AllowDelCellEventHandler(object sender, _DCell2000Events_AllowDelCellEvent e);
    public delegate void _DCell2000Events_AllowEditCellEventHandler(object sender, _DCell2000Events_AllowEditCellEvent e);
    public delegate void _DCell2000Events_AllowSizeColEventHandler(object sender, _DCell2000Events_AllowSizeColEvent e);
    public delegate void _DCell2000Events_ButtonCellClickedEventHandler(object sender, _DCell2000Events_ButtonCellClickedEvent e);
    public delegate void _DCell2000Events_CheckCellChangedEventHandler(object sender, _DCell2000Events_CheckCellChangedEvent e);
    public delegate void _DCell2000Events_DropCellSelectedEventHandler(object sender, _DCell2000Events_DropCellSelectedEvent e);
    public delegate void _DCell2000Events_EditFinishEventHandler(object sender, _DCell2000Events_EditFinishEvent e);
    public delegate void _DCell2000Events_KeyDownEventHandler(object sender, _DCell2000Events_KeyDownEvent e);
    public delegate void _DCell2000Events_MenuCommandEventHandler(object sender, _DCell2000Events_MenuCommandEvent e);
    public delegate void _DCell2000Events_MenuStartEventHandler(object sender, _DCell2000Events_MenuStartEvent e);
    public delegate void _DCell2000Events_SelChangedEventHandler(object sender, _DCell2000Events_SelChangedEvent e);
}
