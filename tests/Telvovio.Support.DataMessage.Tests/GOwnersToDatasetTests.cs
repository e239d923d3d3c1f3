/*
 * Checks that GOwnersToDataset.GetTable gives one DataTable row per owner of a tDbOwnersArray,
 * with the box type written as its enum name and an unset birth date as DBNull.
 */
using System;
using System.Data;
using Xunit;

namespace Telvovio.Support.DataMessage.Tests
{
    public class GOwnersToDatasetTests
    {
        [Fact]
        public void OwnersBecomeRowsOfTheTable()
        {
            tDbOwnersArray owners = new tDbOwnersArray
            {
                dbOwnerInfo = new[]
                {
                    new tDbOwnerInfo { dbID = "abc1234", dbType = tDbType.OVM, ic = "00012345", firmName = "Město Testov", adCity = "Testov", email = "podatelna@testov.cz" },
                    new tDbOwnerInfo { dbID = "fo98765", dbType = tDbType.FO, pnFirstName = "Jan", pnLastName = "Novák", biDate = new DateTime(1980, 5, 6) }
                }
            };

            DataTable table = GOwnersToDataset.GetTable(owners);

            // The column count stays 21 although the two owners fill in different fields.
            Assert.Equal(21, table.Columns.Count);
            Assert.Equal(2, table.Rows.Count);
            Assert.Equal("OVM", table.Rows[0]["dbType"]);
            Assert.Equal("00012345", table.Rows[0]["ic"]);
            Assert.Equal("podatelna@testov.cz", table.Rows[0]["email"]);
            Assert.Equal(DBNull.Value, table.Rows[0]["biDate"]);
            Assert.Equal("Novák", table.Rows[1]["pnLastName"]);
            Assert.Equal(new DateTime(1980, 5, 6), table.Rows[1]["biDate"]);
            // An array whose dbOwnerInfo is null gives an empty table, not an error.
            Assert.Empty(GOwnersToDataset.GetTable(new tDbOwnersArray()).Rows);
        }
    }
}
