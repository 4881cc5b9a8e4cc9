/*
 * Two xUnit tests check that the licence check returns false and that the four-column validator
 * rejects a table once any row lacks Y2, each expecting Closed to reach one.
 */
using System.Data;
using Xunit;

namespace LorviTec.Tests
{
    public class StartTests
    {
        [Fact]
        public void LicenceCheckRefusesWithoutTheLicenceComponent()
        {
            bool licensed;
            using (var dialogs = new Dialogs())
            {
                licensed = new initializeLicense().checkLicense();
                Assert.Equal(1, dialogs.Closed);
            }
            Assert.False(licensed);
        }

        [Fact]
        public void MeasuredTableNeedsX2Y2OnEveryRow()
        {
            var table = new DataTable();
            foreach (string c in new[] { "X1", "Y1", "X2", "Y2" }) table.Columns.Add(c, typeof(string));
            table.Rows.Add("100.5", "200.25", "100.7", "200.1");
            Assert.True(new validate().validateDataTable4Cols(ref table));
            // The added row leaves Y2 empty, so the table that passed above must now fail.
            table.Rows.Add("101", "201", "101.2", "");
            using (var dialogs = new Dialogs())
            {
                Assert.False(new validate().validateDataTable4Cols(ref table));
                Assert.Equal(1, dialogs.Closed);
            }
        }
    }
}
