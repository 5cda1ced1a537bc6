/*
 * Checks SerializeDataTable.SDataTable, which turns a DataTable into a JSON object holding userid,
 * warehouse and a list under the given name. With keys given for the first two of three columns,
 * only those columns appear in each row, under those keys, in order. Values containing quotes and
 * backslashes parse back unchanged, and an empty table gives an empty list.
 */
using System.Data;
using Newtonsoft.Json.Linq;
using Xunit;

namespace WelriBex.Tests
{
    public class SerializeDataTableTests
    {
        private static DataTable Table()
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("a");
            dt.Columns.Add("b");
            dt.Columns.Add("c");
            return dt;
        }

        [Fact]
        public void TwoRowsBecomeTheNamedListWithTheFirstColumnsUnderTheirKeys()
        {
            DataTable dt = Table();
            dt.Rows.Add("P1", "SN1", "x");
            dt.Rows.Add("P2", "SN2", "y");
            // Column c, holding x and y, is not written because no key is given for it.
            string json = new SerializeDataTable().SDataTable("secondaryPack", dt, new[] { "packNo", "snNo" }, "U1", "ORG", 2);
            Assert.Equal("{\"userid\":\"U1\",\"warehouse\":\"ORG\",\"secondaryPack\":[{\"packNo\":\"P1\",\"snNo\":\"SN1\"},{\"packNo\":\"P2\",\"snNo\":\"SN2\"}]}", json);
        }

        [Fact]
        public void QuotesAndBackslashesInValuesStayInTheirValues()
        {
            DataTable dt = Table();
            dt.Rows.Add("风扇 12\"", "A\\01", "x");
            string json = new SerializeDataTable().SDataTable("stockTaking", dt, new[] { "desr", "wareLoca" }, "U1", "ORG", 2);
            // Parsing the result back with Json.NET, instead of comparing strings, checks that the
            // escaping round-trips.
            JObject o = JObject.Parse(json);
            Assert.Equal("风扇 12\"", (string)o["stockTaking"][0]["desr"]);
            Assert.Equal("A\\01", (string)o["stockTaking"][0]["wareLoca"]);
        }

        [Fact]
        public void AnEmptyTableGivesAnEmptyList()
        {
            string json = new SerializeDataTable().SDataTable("shipConfirm", Table(), new[] { "packNo", "num" }, "U1", "ORG", 2);
            Assert.Equal("{\"userid\":\"U1\",\"warehouse\":\"ORG\",\"shipConfirm\":[]}", json);
        }
    }
}
