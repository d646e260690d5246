/*
 * Checks a serial number against the production database by looking for a row whose Barcode
 * matches it. Any failure on the way is logged and reported as not valid.
 */
using Valtabex.SettingsManager.FileModel;
using System;
using Valtabex.SettingsManager.EncryptionManager;
using System.Data.SqlClient;
using System.Data;

namespace Workbench.Core
{
    class SerialNumberValidator
    {
        // The production tester database (GH3_Sluttest) is outside the program: its connection string is a setting.
        private static string CONNECTION_STRING => Properties.Settings.Default.ProductionDatabaseConnectionString;

        /// <summary>
        /// Checks whether a serial number exists in database or not
        /// </summary>
        internal static bool IsValidSerialNumber(string serialNumber)
        {
            bool valid = false;
            // The value is sent as a VarChar parameter, not pasted into the SQL text.
            string query = "SELECT TOP 1 * FROM [TB_ST_Production] WHERE [Barcode]=@serialNumber";

            try
            {
                using (SqlConnection conn = new SqlConnection(CONNECTION_STRING))
                {
                    SqlCommand command = new SqlCommand(query, conn)
                    {
                        Parameters = { new SqlParameter("@serialNumber", SqlDbType.VarChar) }
                    };
                    command.Parameters["@serialNumber"].Value = serialNumber;

                    conn.Open();
                    // Only whether a row exists matters; its columns are never read.
                    SqlDataReader reader = command.ExecuteReader();

                    if (reader.HasRows)
                    {
                        valid = true;
                    }

                    reader.Close();
                }
            }
            catch (Exception e)
            {
                // Connection or query errors land here, so a database outage returns false, the
                // same result as an unknown serial number.
                GMLog.Error("Failed to execute database query " + query, e);
            }

            return valid;
        }
    }
}
