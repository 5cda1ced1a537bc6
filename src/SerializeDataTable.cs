/*
 * Builds a JSON object by hand from a DataTable. The output has three members: "userid",
 * "warehouse", and an array whose key is the name argument. The array holds one object per row,
 * pairing title[j] with column j for the first num columns. Every value is written as a string.
 * All keys and values pass through JsonText, so quotes and control characters are escaped by
 * Json.NET.
 */
using System.Data;
using System.Text;
using Newtonsoft.Json;

public class SerializeDataTable
{
    public string SDataTable(string name, DataTable dt, string[] title, string userNo, string wareHouse, int num)
    {
      StringBuilder jsonstr = new StringBuilder();
      jsonstr.Append("{");
      jsonstr.Append("\"");
      jsonstr.Append("userid");
      jsonstr.Append("\":\"");
      jsonstr.Append(JsonText(userNo));
      jsonstr.Append("\"");
      jsonstr.Append(",");

      jsonstr.Append("\"");
      jsonstr.Append("warehouse");
      jsonstr.Append("\":\"");
      jsonstr.Append(JsonText(wareHouse));
      jsonstr.Append("\"");
      jsonstr.Append(",");

      jsonstr.Append("\"");
      jsonstr.Append(JsonText(name));
      jsonstr.Append("\":[");
        // Each row is written as an object followed by a comma. The comma after the last row is
        // removed below.
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            jsonstr.Append("{");
            // num must not exceed title.Length or the table's column count, or an
            // IndexOutOfRangeException is thrown.
            for (int j = 0; j < num; j++)
            {
                jsonstr.Append("\"");
                jsonstr.Append(JsonText(title[j]));
                jsonstr.Append("\":\"");
                jsonstr.Append(JsonText(dt.Rows[i][j].ToString()));
                jsonstr.Append("\",");
            }
            // Drops the comma after the row's last pair.
            jsonstr.Remove(jsonstr.Length - 1, 1);
            jsonstr.Append("},");
        }
        // An empty table writes nothing inside the brackets and leaves "[" unchanged, so the array
        // comes out as []. For one row with titles a, b and values 1, 2, the array is
        // [{"a":"1","b":"2"}].
        if (dt.Rows.Count > 0)
        {
            jsonstr.Remove(jsonstr.Length - 1, 1);
        }
        jsonstr.Append("]");
        jsonstr.Append("}");
        return jsonstr.ToString();
    }

    // a value as the text of a JSON string, escaped by Json.NET, without the quotes around it
    public static string JsonText(string value)
    {
        string quoted = JsonConvert.ToString(value);
        // JsonConvert.ToString returns the value with double quotes around it, and Substring
        // strips those quotes.
        return quoted.Substring(1, quoted.Length - 2);
    }
}
