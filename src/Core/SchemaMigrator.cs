using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Inteliska.Core
{
    /// <summary>Runs a product's numbered schema steps once each, keeping the applied numbers in SchemaMigrations.</summary>
    public static class SchemaMigrator
    {
        /// <summary>
        /// Runs the steps not yet applied in step-number order. A step is recorded only after it
        /// succeeds; its exception propagates, so a failed step runs again at the next start.
        /// </summary>
        public static void RunPending(SqlConnection con, IDictionary<int, Action<SqlConnection>> steps)
        {
            if (con.State != ConnectionState.Open) con.Open();
            using (SqlCommand create = new SqlCommand("IF OBJECT_ID('SchemaMigrations') IS NULL CREATE TABLE SchemaMigrations (Step int NOT NULL PRIMARY KEY, AppliedOn datetime NOT NULL)", con))
                create.ExecuteNonQuery();

            HashSet<int> applied = new HashSet<int>();
            using (SqlCommand read = new SqlCommand("SELECT Step FROM SchemaMigrations", con))
            using (SqlDataReader r = read.ExecuteReader())
                while (r.Read()) applied.Add(Convert.ToInt32(r[0]));

            foreach (int step in steps.Keys.OrderBy(k => k))
            {
                if (applied.Contains(step)) continue;
                steps[step](con);
                using (SqlCommand record = new SqlCommand("INSERT INTO SchemaMigrations (Step, AppliedOn) VALUES (@Step, @AppliedOn)", con))
                {
                    record.Parameters.AddWithValue("@Step", step);
                    record.Parameters.AddWithValue("@AppliedOn", DateTime.Now);
                    record.ExecuteNonQuery();
                }
            }
        }
    }
}
