using System.Data;

namespace DentistApplication
{
    /// <summary>
    /// The receipt's data set as the visit forms' designers bind it: one table, DataTable_Payment,
    /// with the receipt's seven text columns. print() binds its own table at run time.
    /// </summary>
    public class DataSet1 : DataSet
    {
        public DataSet1()
        {
            DataSetName = "DataSet1";
            DataTable table = Tables.Add("DataTable_Payment");
            foreach (string column in new[] { "ReceiptNo", "PatientRegNo", "PatientName", "PaidAmount", "PaymentMode", "Date", "Workdone" })
                table.Columns.Add(column, typeof(string));
        }
    }
}
