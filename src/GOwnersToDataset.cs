/*
 * Flattens the owner records of a tDbOwnersArray into a DataTable with one row per record.
 * GetTable first defines the columns through the helper methods, then fills rows positionally, so
 * the column definitions and the row values must stay in the same order.
 */
using System;
using System.Data;

namespace Telvovio.Support.DataMessage
{
    public class GOwnersToDataset
    {
        /// <summary>
        /// Returns a table named OwnersTable with 21 columns; a null or empty dbOwnerInfo yields
        /// the column schema with no rows.
        /// </summary>
        public static DataTable GetTable(tDbOwnersArray Owners)
        {
            DataTable table = new DataTable("OwnersTable");
            AddStrCol(ref table, "dbID");
            AddStrCol(ref table, "dbType");
            AddStrCol(ref table, "ic");
            AddStrCol(ref table, "pnFirstName");
            AddStrCol(ref table, "pnMiddleName");
            AddStrCol(ref table, "pnLastName");
            AddStrCol(ref table, "pnLastNameAtBirth");
            AddStrCol(ref table, "firmName");
            // biDate is the only DateTime column; every other column added here holds strings.
            AddDatCol(ref table, "biDate");
            AddStrCol(ref table, "biCity");
            AddStrCol(ref table, "biCounty");
            AddStrCol(ref table, "biState");
            AddStrCol(ref table, "adCity");
            AddStrCol(ref table, "adStreet");
            AddStrCol(ref table, "adNumberInStreet");
            AddStrCol(ref table, "adNumberInMunicipality");
            AddStrCol(ref table, "adZipCode");
            AddStrCol(ref table, "adState");
            AddStrCol(ref table, "nationality");
            AddStrCol(ref table, "email");
            AddStrCol(ref table, "telNumber");

            // The null check lets a missing owner array return the empty table rather than throw
            // when the loop reads it.
            if(Owners.dbOwnerInfo != null)
            {
                if(Owners.dbOwnerInfo.Length > 0)
                {
                    foreach(var info in Owners.dbOwnerInfo)
                    {
                        // Values are matched to columns by position, so telNumber, the
                        // twenty-first value, lands in the twenty-first column; adding or
                        // reordering a column above without doing the same here shifts every later
                        // value. dbType is passed as its string form to fit its string column.
                        table.Rows.Add(
                            info.dbID,
                            info.dbType.ToString(),
                            info.ic,
                            info.pnFirstName,
                            info.pnMiddleName,
                            info.pnLastName,
                            info.pnLastNameAtBirth,
                            info.firmName,
                            info.biDate,
                            info.biCity,
                            info.biCounty,
                            info.biState,
                            info.adCity,
                            info.adStreet,
                            info.adNumberInStreet,
                            info.adNumberInMunicipality,
                            info.adZipCode,
                            info.adState,
                            info.nationality,
                            info.email,
                            info.telNumber
                            );
                    }
                }
            }

            return table;
        }
        #region metody pro generickou tvorbu DataTables
        /// <summary>
        /// Each helper appends one column of a fixed type; DataColumnCollection.Add throws if the
        /// table already has a column with that name, so names must be unique.
        /// </summary>
        private static void AddStrCol(ref DataTable table, string colname)
        {
            DataColumn column = new DataColumn(colname, typeof(String));
            table.Columns.Add(column);

            return;
        }


        /// <summary>
        /// Builds an Int32 column the same way as the string helper.
        /// </summary>
        private static void AddNumCol(ref DataTable table, string colname)
        {
            DataColumn column = new DataColumn(colname, typeof(Int32));
            table.Columns.Add(column);
            return;
        }
        private static void AddDatCol(ref DataTable table, string colname)
        {
            DataColumn column = new DataColumn(colname, typeof(DateTime));
            table.Columns.Add(column);
            return;
        }
        #endregion
    }
}
