using System.Configuration;
using System.Data;
using Mono.Data.Sqlite;

namespace FT
{
    /// <summary>
    /// Opens the site's database (the connection string "MarginDB" of web.config, or the one a
    /// user record carries) and runs parameterised SQL on it; the values are passed as @p0, @p1, ...
    /// </summary>
    internal static class Db
    {
        public static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["MarginDB"].ConnectionString; }
        }

        public static DataTable Query(string strConn, string strSql, params object[] values)
        {
            using (SqliteConnection conn = new SqliteConnection(strConn))
            using (SqliteCommand cmd = Command(conn, strSql, values))
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(cmd))
            {
                DataTable dt = new DataTable();
                adapter.Fill(dt);
                return dt;
            }
        }

        public static int Execute(string strConn, string strSql, params object[] values)
        {
            using (SqliteConnection conn = new SqliteConnection(strConn))
            using (SqliteCommand cmd = Command(conn, strSql, values))
            {
                conn.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        private static SqliteCommand Command(SqliteConnection conn, string strSql, object[] values)
        {
            SqliteCommand cmd = new SqliteCommand(strSql, conn);
            for (int i = 0; i < values.Length; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            }
            return cmd;
        }
    }
}
