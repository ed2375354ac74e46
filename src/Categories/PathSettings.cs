/*
 * Opens a SQL connection, runs one query taken from the string table and copies three named
 * columns of its first result row into a new PathSettings. The connection, command and reader are
 * disposed on exit, and errors from opening or querying reach the caller.
 */
namespace App.Categories
{
  public class PathSettings
  {
    public string DataPath { get; set; }
    public string LogPath { get; set; }
    public string BackupPath { get; set; }

    public static PathSettings FromConnectionString(string connectionString)
    {
      PathSettings settings = new PathSettings();
      string query = App.Resources.StringTable.StringEntry103();
      using (System.Data.SqlClient.SqlConnection connection = new System.Data.SqlClient.SqlConnection(connectionString))
      {
        connection.Open();
        using (System.Data.SqlClient.SqlCommand command = new System.Data.SqlClient.SqlCommand(query, connection))
        {
          using (System.Data.SqlClient.SqlDataReader reader = command.ExecuteReader())
          {
            // If the query returns no row, all three paths stay null.
            if (reader.Read())
            {
              settings.DataPath = reader[App.Resources.StringTable.StringEntry104()]?.ToString();
              settings.LogPath = reader[App.Resources.StringTable.StringEntry105()]?.ToString();
              settings.BackupPath = reader[App.Resources.StringTable.StringEntry106()]?.ToString();
            }
          }
        }
      }
      return settings;
    }
  }
}
