/*
 * Prints or previews a DataGridView as a paged table with a title, a shaded header row on every
 * page, and a footer. PodgladWydruku and Wydruk store the grid, attach the BeginPrint and
 * PrintPage handlers to a new PrintDocument, and show the printer dialog. BeginPrint resets the
 * shared page state before each run. On page 1, PrintPage scales the visible columns to the margin
 * width. It then draws rows from m_rowPos until the page is full and sets HasMorePages to continue
 * on the next page. DrawFooter adds the date and "Strona X z Y".
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections;

namespace Jalvezo
{
    /// <summary>
    /// Obsługa wydruku kontrolki DataGridView
    /// </summary>
    public class WydrukDataGridView
    {
        PrintDocument pDoc;
        PrintPreviewDialog pPreviewDialog;
        DataGridView dataGrid;
        PrintDialog printDialog1;

        public System.Data.DataTable raport;
        /// <summary>
        /// Title drawn above the top margin of every page.
        /// </summary>
        public string m_pageHeader = "Zestawienie";

        /// <summary>
        /// Left-aligned text, vertically centred in the cell, cut with an ellipsis when it is wider
        /// than the column. Created in BeginPrint.
        /// </summary>
        private StringFormat m_stringFormat;

        private string m_userName = "";

        /// <summary>
        /// Left edge and width on the page of each visible column, in column index order. These are
        /// filled on page 1 and reused on later pages.
        /// </summary>
        private ArrayList m_columnLefts = new ArrayList();
        private ArrayList m_columnWidths = new ArrayList();

        /// <summary>
        /// Sum of the grid widths of the visible columns, used to scale them to the printable
        /// width.
        /// </summary>
        private double m_totalWidth;
        /// <summary>
        /// Index of the next grid row to print. It carries over between PrintPage calls, so each
        /// page continues where the previous one stopped.
        /// </summary>
        private int m_rowPos;
        /// <summary>
        /// Set when a page starts, so the title and column header row are drawn once at its top.
        /// </summary>
        private bool m_newPage;
        private int m_pageNo;
        /// <summary>
        /// Switches for the date and page-number lines in the footer.
        /// </summary>
        public bool printDate = true;
        public bool printNrPage = true;

        /// <summary>
        /// One height for the header row and for every data row: the tallest measured header text
        /// plus 11.
        /// </summary>
        private int m_rowHeight = 0;
        /// <summary>
        /// Total page count, computed once per run from the rows that fit on the first page. Zero
        /// means it has not been computed yet.
        /// </summary>
        private int m_pageCount = 0;

        /// <summary>
        /// Rysuje komórki kontrolki DataGridView na stronie wydruku
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pDoc_PrintPage(Object sender, PrintPageEventArgs e)
        {
            Graphics graph = e.Graphics;

            int pagePositionLeft = 0;
            int pagePositionTop = 0;
            int rowHeight = 0;


            int columnCount = dataGrid.ColumnCount;
            int rowCount = dataGrid.RowCount - 1;

            int currentColumn = 0;
            int currentRow = 0;

            string cellText_DataRow = "";

            Rectangle cellRect_DataRow;

            SolidBrush sb = new System.Drawing.SolidBrush(Color.Black);

            for (int RowNumber = 0; RowNumber < rowCount; RowNumber++) //Iteracja po wierszach
            {
                for (int CellNumber = 0; CellNumber < columnCount; CellNumber++) // Iteracja po komórkach w wierszu
                {
                    pagePositionLeft += dataGrid[currentColumn, currentRow].Size.Width; // Szerokość kolumny
                    rowHeight = dataGrid[currentColumn, currentRow].Size.Height; //Wysokość wiersza

                    cellRect_DataRow = new System.Drawing.Rectangle(pagePositionLeft, pagePositionTop, dataGrid[currentColumn, currentRow].Size.Width, dataGrid[currentColumn, currentRow].Size.Height); //Pobranie komórki z odczytaniem jego dostępnego rozmiaru

                    cellText_DataRow = dataGrid[currentColumn, currentRow].Value.ToString(); //Odczyt wartości tekstowej w komórce

                    graph.DrawRectangle(new System.Drawing.Pen(System.Drawing.Color.Black), cellRect_DataRow); //Komórka Prostokąt
                    graph.DrawString(cellText_DataRow, new Font("tahoma", 10), sb, pagePositionLeft + 8, pagePositionTop + 2); //Komórka Tekst

                    currentColumn++; //Następna komórka

                }
                currentColumn = 0;
                currentRow++; //Następny wiersz
                pagePositionLeft = 0;
                pagePositionTop += rowHeight; // - tutaj można dodać wartość do dodania pomiędzy wierszem a kolejnym
            }
        }

        /// <summary>
        /// Inicjalizuje wydruk
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            m_stringFormat = new StringFormat();
            m_stringFormat.Alignment = StringAlignment.Near;
            m_stringFormat.LineAlignment = StringAlignment.Center;
            m_stringFormat.Trimming = StringTrimming.EllipsisCharacter;

            // BeginPrint runs again for each preview render and each print, so this reset makes
            // every run start from page 1 and row 0.
            m_totalWidth = 0;
            foreach (DataGridViewColumn dgvGridCol in dataGrid.Columns)
            {
                if (dgvGridCol.Visible == false) { }
                else m_totalWidth += dgvGridCol.Width;
            }

            m_pageNo = 1;
            m_newPage = true;
            m_rowPos = 0;
        }

        /// <summary>
        /// Drukuje nagłówek i stronę na wydruku
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            int tmpWidth, i;
            double nRowsPerPage = 0;
            int tmpLeft = e.MarginBounds.Left;
            int tmpHeight = e.MarginBounds.Top;

            // Column layout is computed only on the first page of a run, so later pages share the
            // same positions.
            if (m_pageNo == 1)
            {
                m_columnLefts.Clear();
                m_columnWidths.Clear();
                m_rowHeight = 0;

                m_pageCount = 0;//reset
                foreach (DataGridViewColumn GridCol in dataGrid.Columns)
                {
                    if (GridCol.Visible == false) { }
                    else
                    {
                        // The expression reduces to Width × MarginWidth / totalWidth, rounded
                        // down. For example, visible widths 100 and 300 on a 600-unit margin give
                        // 150 and 450, starting at the left margin.
                        tmpWidth = (int)Math.Floor((double)GridCol.Width /
                            m_totalWidth * m_totalWidth *
                            ((double)e.MarginBounds.Width / m_totalWidth));

                        m_rowHeight = Math.Max(m_rowHeight, Convert.ToInt32(e.Graphics.MeasureString(GridCol.HeaderText,
                            GridCol.InheritedStyle.Font, tmpWidth).Height) + 11);

                        m_columnLefts.Add(tmpLeft);
                        m_columnWidths.Add(tmpWidth);
                        tmpLeft += tmpWidth;
                    }
                }
            }

            // Rows are counted with Rows.Count. The outer check and the footer count include every
            // row in the collection, hidden rows too.
            while (m_rowPos < dataGrid.Rows.Count)
            {
                DataGridViewRow GridRow = dataGrid.Rows[m_rowPos];


                // If the next row would reach the bottom margin, the page is closed. m_rowPos is
                // left unchanged, so that row becomes the first one on the next page.
                if (tmpHeight + m_rowHeight >= (e.MarginBounds.Height + e.MarginBounds.Top))
                {
                    DrawFooter(e, nRowsPerPage);

                    m_newPage = true;
                    m_pageNo++;
                    e.HasMorePages = true;
                    return;
                }
                else
                {
                    if (m_newPage)
                    {
                        // The title sits above the top margin, 13 units higher than its own
                        // measured height.
                        e.Graphics.DrawString(m_pageHeader,
                            new Font(dataGrid.Font, FontStyle.Bold),
                            Brushes.Black, e.MarginBounds.Left,
                            e.MarginBounds.Top - e.Graphics.MeasureString(m_pageHeader,
                            new Font(dataGrid.Font, FontStyle.Bold),
                            e.MarginBounds.Width).Height - 13);

                        // The header row takes the first row slot at the top margin. Its cells are
                        // indexed by i, which counts only visible columns, to match the layout
                        // lists.
                        tmpHeight = e.MarginBounds.Top;
                        i = 0;
                        foreach (DataGridViewColumn GridCol in dataGrid.Columns)
                        {
                            if (GridCol.Visible == false) { }
                            else
                            {
                                e.Graphics.FillRectangle(new SolidBrush(Color.LightGray),
                                    new Rectangle((int)m_columnLefts[i],
                                    tmpHeight, (int)m_columnWidths[i], m_rowHeight));

                                e.Graphics.DrawRectangle(Pens.Black,
                                    new Rectangle((int)m_columnLefts[i],
                                    tmpHeight, (int)m_columnWidths[i], m_rowHeight));

                                e.Graphics.DrawString(GridCol.HeaderText,
                                    GridCol.InheritedStyle.Font,
                                    new SolidBrush(GridCol.InheritedStyle.ForeColor),
                                    new RectangleF((int)m_columnLefts[i], tmpHeight,
                                    (int)m_columnWidths[i], m_rowHeight), m_stringFormat);
                                i++;
                            }
                        }
                        m_newPage = false;
                    }

                    // Moves down one row height before drawing, so data starts just below the
                    // header row.
                    tmpHeight += m_rowHeight;
                    i = 0;
                    foreach (DataGridViewCell Cell in GridRow.Cells)
                    {
                        if (dataGrid.Columns[Cell.ColumnIndex].Visible == false) { }
                        else
                        {
                            string strValue = string.Empty;
                            // A null value prints blank. Otherwise the grid's formatted text is
                            // used, so cell display formats appear on paper.
                            if (Cell.Value != null)
                            {
                                strValue = Cell.FormattedValue.ToString();
                            }

                            e.Graphics.DrawString(strValue,
                                Cell.InheritedStyle.Font,
                                new SolidBrush(Cell.InheritedStyle.ForeColor),
                                new RectangleF((int)m_columnLefts[i] + 4,
                                tmpHeight + 2, (int)m_columnWidths[i], m_rowHeight), m_stringFormat);



                            e.Graphics.DrawRectangle(Pens.Black, new Rectangle((int)m_columnLefts[i],
                                tmpHeight, (int)m_columnWidths[i], m_rowHeight));

                            i++;
                        }
                    }
                    m_rowPos++;
                    // Counts the rows drawn on this page, for the page total in DrawFooter.
                    nRowsPerPage += 1.0;
                }
            }

            // All rows are done, so this page is the last one.
            DrawFooter(e, nRowsPerPage);

            e.HasMorePages = false;
        }

        private void DrawFooter(PrintPageEventArgs e, double nRowsPerPage)
        {

            // Computed once, using the row count of the first page. For example, 95 rows with 40
            // on page 1 give 3 pages. Pages that hold a different number of rows can make this
            // total differ from the pages actually printed.
            if (m_pageCount == 0)//liczy 1 raz
            {
                m_pageCount = Convert.ToInt32(
        Math.Ceiling(Convert.ToDouble(
          dataGrid.Rows.Count) / nRowsPerPage));
            }
            string strPageNo = string.Format("Strona {0} z {1}", m_pageNo, m_pageCount);


            // Placed 7 units below the bottom margin and right-aligned by the width of the
            // page-number text.
            e.Graphics.DrawString(m_userName,
                dataGrid.Font, Brushes.Black, e.MarginBounds.Left +
                (e.MarginBounds.Width - e.Graphics.MeasureString(strPageNo,
                dataGrid.Font, e.MarginBounds.Width).Width),
                e.MarginBounds.Top + e.MarginBounds.Height + 7
                );

            if (printDate)
            {
                // Date and time on the left, 31 units below the bottom margin. The page number
                // sits on the same line, centred.
                e.Graphics.DrawString(DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToShortTimeString(),
                    dataGrid.Font, Brushes.Black, e.MarginBounds.Left,
                    e.MarginBounds.Top + e.MarginBounds.Height + 31);
            }

            if (printNrPage)
            {
                e.Graphics.DrawString(strPageNo, dataGrid.Font, Brushes.Black,
                    e.MarginBounds.Left + (e.MarginBounds.Width -
                    e.Graphics.MeasureString(strPageNo,
                    dataGrid.Font,
                    e.MarginBounds.Width).Width) / 2,
                    e.MarginBounds.Top +
                    e.MarginBounds.Height + 31);
            }


        }

        /// <summary>
        /// Przygotowanie podglądu wydruku
        /// </summary>
        /// <param name="grid">Obiekt DataGridView do wydrukowania</param>
        public void PodgladWydruku(DataGridView grid)
        {
            // An empty grid opens no dialogs and produces no document.
            if (grid.RowCount == 0) return;
            dataGrid = grid;


            printDialog1 = new PrintDialog();
            pPreviewDialog = new PrintPreviewDialog();
            pDoc = new System.Drawing.Printing.PrintDocument();


            // Both handlers must be attached before printing starts, because PrintPage relies on
            // the widths and counters that BeginPrint sets.
            pDoc.PrintPage += new PrintPageEventHandler(printDocument1_PrintPage);
            pDoc.BeginPrint += new PrintEventHandler(printDocument1_BeginPrint);

            // The chosen printer and its default page settings set the margins used for the
            // layout. Cancelling ends without a preview.
            if (printDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                pDoc.PrinterSettings = printDialog1.PrinterSettings;
                pDoc.DefaultPageSettings = printDialog1.PrinterSettings.DefaultPageSettings;
            }
            else return;

            // The preview renders the document through the same handlers, and printing from it
            // runs them again from page 1.
            pPreviewDialog = new PrintPreviewDialog();
            pPreviewDialog.Document = pDoc;
            pPreviewDialog.BringToFront();
            pPreviewDialog.ShowDialog();
        }

        /// <summary>
        /// Umożliwia wydrukowanie kontrolki DataGridView do drukarki
        /// </summary>
        /// <param name="grid">Obiekt DataGridView do wydrukowania</param>
        public void Wydruk(DataGridView grid)
        {
            if (grid.RowCount == 0) return;
            dataGrid = grid;

            printDialog1 = new PrintDialog();
            pPreviewDialog = new PrintPreviewDialog();
            pDoc = new System.Drawing.Printing.PrintDocument();


            pDoc.PrintPage += new PrintPageEventHandler(printDocument1_PrintPage);
            pDoc.BeginPrint += new PrintEventHandler(printDocument1_BeginPrint);

            if (printDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                pDoc.PrinterSettings = printDialog1.PrinterSettings;
                pDoc.DefaultPageSettings = printDialog1.PrinterSettings.DefaultPageSettings;
            }
            else return;
            // Sends the document straight to the printer chosen in the dialog, with no preview.
            pDoc.Print();
        }
    }
}
