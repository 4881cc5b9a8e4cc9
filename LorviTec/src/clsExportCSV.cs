/*
 * Writes point data to a comma-separated text file and overwrites any file already at the path.
 * savePoints copies the visible DataGridView: first a header row from its columns, then each data
 * row, with the X1 and Y1 columns rounded to three decimals. savePointsCheckPoint reads the
 * DataTable instead and writes an 11-column layout, filling the columns it has no data for with
 * blanks. Both methods catch only IOException and report it in a message box instead of rethrowing
 * it.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

public class clsExportCSV
{
    /// <summary>
    /// Each output column matches a grid column in display-collection order. Cells are written
    /// unquoted, so a value that contains a comma adds an extra field to its row.
    /// </summary>
    public void savePoints(string Path, DataTable dt, DataGridView DataGridView)
    {
        try
        {
            StreamWriter outputFile = new StreamWriter(Path, false);
            int columncount = DataGridView.Columns.Count;
            for (int ColumnCount = 0; ColumnCount < columncount; ColumnCount++)
            {
                // Columns bound to deltaX or deltaY get fixed header names. Every other column
                // uses its visible header text.
                if (DataGridView.Columns[ColumnCount].DataPropertyName == "deltaX")
                    outputFile.Write("Delta X");
                else if (DataGridView.Columns[ColumnCount].DataPropertyName == "deltaY")
                    outputFile.Write("Delta Y");
                else
                    outputFile.Write(DataGridView.Columns[ColumnCount].HeaderText);
                // Commas go only between fields, so no line ends with a comma.
                if (ColumnCount < columncount - 1)
                    outputFile.Write(",");
            }
            outputFile.Write(outputFile.NewLine);
            for (int i = 0; i < DataGridView.Rows.Count; i++)
            {
                // Skips the grid's placeholder row for new entries, which holds no data.
                if (DataGridView.Rows[i].IsNewRow) continue;
                for (int k = 0; k < columncount; k++)
                {
                    // A DBNull cell leaves its field empty, but the comma below is still written,
                    // so later columns stay in place.
                    if (!Convert.IsDBNull(DataGridView.Rows[i].Cells[k].Value))
                    {
                        // The X1 and Y1 columns are looked up by name, so the grid must contain
                        // both.
                        if (DataGridView.Rows[i].Cells[k].ColumnIndex == DataGridView.Columns["X1"].Index || DataGridView.Rows[i].Cells[k].ColumnIndex == DataGridView.Columns["Y1"].Index)
                        {
                            string temp = DataGridView.Rows[i].Cells[k].Value.ToString();
                            // The value is parsed and formatted with the current culture. For
                            // example, "12.34567" becomes "12.346". Text that is not a number
                            // throws FormatException, which the IOException handler does not
                            // catch.
                            double dtemp = Convert.ToDouble(temp);
                            string formatTemp = dtemp.ToString("F3");
                            outputFile.Write(formatTemp);
                        }
                        else
                        {
                            outputFile.Write(DataGridView.Rows[i].Cells[k].Value.ToString());
                        }
                    }
                    if (k < columncount - 1)
                        outputFile.Write(",");
                } //end column count

                outputFile.Write(outputFile.NewLine);
            } //end row count
            outputFile.Close();
        }
        catch (IOException exc)
        {
            string inError = exc.Message.ToString();
            // Only this message text gets the friendlier "already open" notice. Any other IO error
            // shows its raw message.
            if (inError.Contains("it is being used by another process"))
            {
                MessageBox.Show("Cannot save file because it is already open", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                MessageBox.Show(inError, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
    }//end save point

    /// <summary>
    /// Output rows come from dt, not from the grid. The header has 11 names, and each row fills
    /// only ID, X_Plan, Y_Plan, Point_Type and Comments.
    /// </summary>
    public void savePointsCheckPoint(string Path, DataTable dt, DataGridView DataGridView)
    {
        try
        {

            StreamWriter outputFile = new StreamWriter(Path, false);
            int columncount = DataGridView.Columns.Count;
            outputFile.Write("ID, X_Plan, Y_Plan, X_Survey, Y_Survey, Z_Survey, Point_Type, Comments, Pic1, Pic2, Sketch");
            outputFile.Write(outputFile.NewLine);
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                // ID, X1 and Y1 each write their trailing comma only when they are non-empty. An
                // empty value therefore drops its field, and every later value shifts one column
                // left.
                if (dt.Rows[i]["ID"].ToString() != "")
                    outputFile.Write(dt.Rows[i]["ID"].ToString() + ",");

                if (dt.Rows[i]["X1"].ToString() != "")
                    outputFile.Write(dt.Rows[i]["X1"].ToString() + ",");

                if (dt.Rows[i]["Y1"].ToString() != "")
                    outputFile.Write(dt.Rows[i]["Y1"].ToString() + ", ");

                // These three empty fields stand for X_Survey, Y_Survey and Z_Survey.
                outputFile.Write(" , , , ");

                // Reason fills Point_Type and Comment fills Comments. Both keep the leading space
                // that the preceding ", " adds.
                outputFile.Write(dt.Rows[i]["Reason"].ToString() + ", ");

                outputFile.Write(dt.Rows[i]["Comment"].ToString() + ", ");

                // These two commas end the Comments field and leave Pic1, Pic2 and Sketch empty.
                outputFile.Write(" , , ");
                outputFile.Write(outputFile.NewLine);
            } //end row count
            outputFile.Close();

        }
        catch (IOException exc)
        {
            string inError = exc.Message.ToString();
            if (inError.Contains("it is being used by another process"))
            {
                MessageBox.Show("Cannot save file because it is already open", "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error); ;
            }
            else
            {
                MessageBox.Show(inError, "ERROR", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }


    }//end save point
}
