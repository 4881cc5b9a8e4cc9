/*
 * Checks row by row that the coordinate columns of a DataTable hold numbers, stopping at the first
 * bad row. validation is the per-cell test, and it also shows the user a warning box when a cell
 * is empty or not a number, so a false result from the table methods has usually been reported
 * already. A row with both X1 and Y1 (or both X2 and Y2) null fails without a message.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace LorviTec
{
  public class validate
  {
    public bool validateDataTable4Cols(ref DataTable dblDataTable)
    {
      bool isACsvString = false;
      
          foreach (DataRow row in dblDataTable.Rows)
          {
        // If both columns are null the row fails silently. If only one is null, Convert.ToString
        // gives "" and validation reports it.
        if (System.DBNull.Value.Equals(row["X1"]) && System.DBNull.Value.Equals(row["Y1"]))
        {
          isACsvString = false;
          break;
        }
        if (!validation(Convert.ToString(row["X1"])) || !validation(Convert.ToString(row["Y1"])))
        {
          isACsvString = false;
          break;
        }
        if (System.DBNull.Value.Equals(row["X2"]) && System.DBNull.Value.Equals(row["Y2"]))
        {
          isACsvString = false;
          break;
        }
        if (!validation(Convert.ToString(row["X2"])) && !validation(Convert.ToString(row["Y2"])))
        {
          isACsvString = false;
          break;
        }
        if (!validation(Convert.ToString(row["X2"])))
        {
          isACsvString = false;
          break;
        }
        if (!validation(Convert.ToString(row["Y2"])))
        {
          isACsvString = false;
          break;
        }
        isACsvString = true;
          }
      // An empty table passes here.
      if(dblDataTable.Rows.Count == 0)
            {
        isACsvString = true;
            }
     

      return isACsvString;
    }
    public bool validateDataTable2Cols(ref DataTable dblDataTable)
    {
      // Stays false when the table has no rows, unlike validateDataTable4Cols.
      bool isACsvString = false;
      foreach (DataRow row in dblDataTable.Rows)
      {

        if (System.DBNull.Value.Equals(row["X1"]) && System.DBNull.Value.Equals(row["Y1"]))
        {
          isACsvString = false;
          break;
        }
        if (!validation(Convert.ToString(row["X1"])) || !validation(Convert.ToString(row["Y1"])))
        {
          isACsvString = false;
          break;
        }
        isACsvString = true;
      }
      return isACsvString;
    }

    public bool validation(string str)
    {
      if (!string.IsNullOrEmpty(str))
      {
        double temp;
        // TryParse uses the current culture, so the accepted decimal separator follows the system
        // settings.
        bool result = double.TryParse(str, out temp);
        if (result)
        {
          return true;
        }
        else
        {
          MessageBox.Show("You must enter valid data." +
                              "The file is not in the required format. Data may be missing." +
                              "\nIf headers are present, you must check the \"Ignore First Row\" check box.",
                              "Invalid Input", MessageBoxButtons.OK);
          return false;
        }
      }
      else
      {
        MessageBox.Show("You must enter valid data." +
                            "The file is not in the required format. Data may be missing." +
                            "\nIf headers are present, you must check the \"Ignore First Row\" check box.", 
                            "Invalid Input", MessageBoxButtons.OK);
        return false;
      }
    }

    public bool validationCSV(string str)
    {
      // Returns true for any input.
      return true;
    }
  }
}
