/*
 * Opens a new connection from Form1.constring, reads the AppMode value from Settings, and returns
 * it as a string.
 */
using System.Data.SqlClient;

namespace DentistApplication
{
    class GetAppMode
    {
        public static string get_appmode()
        {
            using (SqlConnection con = new SqlConnection(Form1.constring))
            {
                con.Open();
                SqlCommand cmd = new SqlCommand("Select Value from Settings where Parameter='AppMode'", con);
                var mode = cmd.ExecuteScalar().ToString();
                con.Close();
                return mode;
            }

        }
    }
}
