// Plain stand-in for Excel's interop assembly (Microsoft.Office.Interop.Excel), which no package
// registry here serves and which drives the Excel program itself. It has only the members that the
// Database window's export calls, and keeps the written cells and row fonts in memory.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Application()
        {
            Workbooks = new Workbooks(this);
        }

        public Workbooks Workbooks { get; }

        public bool Visible { get; set; }

        public Worksheet ActiveSheet { get; internal set; }
    }

    public class Workbooks
    {
        private readonly Application application;

        internal Workbooks(Application application)
        {
            this.application = application;
        }

        public void Add(object template)
        {
            application.ActiveSheet = new Worksheet();
        }
    }

    public class Worksheet
    {
        internal readonly Dictionary<(int Row, int Column), object> values = new Dictionary<(int Row, int Column), object>();
        internal readonly Dictionary<int, Font> rowFonts = new Dictionary<int, Font>();

        public Worksheet()
        {
            Cells = new Range(this, 1, 1);
            Range = new RangeList(this);
        }

        /// <summary>Cells[row, column], counted from 1.</summary>
        public Range Cells { get; }

        /// <summary>Range["A1", missing]: the cell at an A1-style address.</summary>
        public RangeList Range { get; }
    }

    public class RangeList
    {
        private readonly Worksheet sheet;

        internal RangeList(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        public Range this[object cell1, object cell2]
        {
            get
            {
                string address = cell1.ToString().ToUpperInvariant();
                int column = 0, i = 0;
                for (; i < address.Length && char.IsLetter(address[i]); i++)
                {
                    column = column * 26 + address[i] - 'A' + 1;
                }
                return new Range(sheet, int.Parse(address.Substring(i)), column);
            }
        }
    }

    public class Range
    {
        private readonly Worksheet sheet;
        private readonly int row;
        private readonly int column;

        internal Range(Worksheet sheet, int row, int column)
        {
            this.sheet = sheet;
            this.row = row;
            this.column = column;
        }

        /// <summary>The cell at rowIndex, columnIndex, counted from this range's first cell.</summary>
        public object this[object rowIndex, object columnIndex]
        {
            set { sheet.values[Cell(rowIndex, columnIndex)] = value; }
        }

        public Range EntireRow => new Range(sheet, row, 1);

        public Font Font
        {
            get
            {
                if (!sheet.rowFonts.TryGetValue(row, out Font font))
                {
                    font = sheet.rowFonts[row] = new Font();
                }
                return font;
            }
        }

        private (int Row, int Column) Cell(object rowIndex, object columnIndex)
        {
            return (row + System.Convert.ToInt32(rowIndex) - 1, column + System.Convert.ToInt32(columnIndex) - 1);
        }
    }

    public class Font
    {
        public object Bold { get; set; }
    }
}
