/*
 * Round-trips generated data types through XmlSerializer and checks that their fields survive: the
 * choice items of a credit record, nested state-change records with a status, and enum and
 * nullable fields of user and search-result entries.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Xunit;

namespace Telvovio.Support.DataMessage.Tests
{
    public class SerializationTests
    {
        /// <summary>
        /// Serializes to a string and deserializes with the same serializer, so any field that the
        /// serialization attributes drop or rename comes back different.
        /// </summary>
        private static T RoundTrip<T>(T value)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            StringWriter xml = new StringWriter();
            serializer.Serialize(xml, value);
            return (T)serializer.Deserialize(new StringReader(xml.ToString()));
        }

        [Fact]
        public void CreditRecordKeepsItsChoiceItems()
        {
            // Items and ItemsElementName run in parallel: the name at each index says which
            // element the item at that index is written as, and the test expects both arrays back
            // in the same order.
            tCiRecord record = RoundTrip(new tCiRecord
            {
                ciEventTime = new DateTime(2026, 2, 3, 4, 5, 6),
                ciEventType = "1",
                ciCreditChange = "-500",
                ciCreditAfter = "1500",
                Items = new object[] { "Jan Novák", new DateTime(2026, 3, 1), "7" },
                ItemsElementName = new[] { ItemsChoiceType.ciDoneBy, ItemsChoiceType.ciNewFrom, ItemsChoiceType.ciTransID }
            });

            Assert.Equal("-500", record.ciCreditChange);
            Assert.Equal(new object[] { "Jan Novák", new DateTime(2026, 3, 1), "7" }, record.Items);
            Assert.Equal(new[] { ItemsChoiceType.ciDoneBy, ItemsChoiceType.ciNewFrom, ItemsChoiceType.ciTransID }, record.ItemsElementName);
        }

        [Fact]
        public void StateChangesKeepRecordsAndStatus()
        {
            // Records sit one level down inside a tStateChangesArray wrapper, so the checks go
            // through dmRecords.dmRecord.
            tGetStateChangesOutput output = RoundTrip(new tGetStateChangesOutput
            {
                dmRecords = new tStateChangesArray { dmRecord = new[] { new tStateChangesRecord { dmID = "1234567", dmEventTime = new DateTime(2026, 1, 2, 3, 4, 5), dmMessageStatus = "4" } } },
                dmStatus = new tStatus { dmStatusCode = "0000", dmStatusMessage = "Provedeno úspěšně." }
            });

            tStateChangesRecord change = Assert.Single(output.dmRecords.dmRecord);
            Assert.Equal("1234567", change.dmID);
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), change.dmEventTime);
            Assert.Equal("4", change.dmMessageStatus);
            Assert.Equal("Provedeno úspěšně.", output.dmStatus.dmStatusMessage);
        }

        [Fact]
        public void UsersAndSearchResultsKeepTheirEnums()
        {
            tDbUsersArray users = RoundTrip(new tDbUsersArray { dbUserInfo = new[] { new tDbUsersArrayDbUserInfo { AIFOTicket = "T1", userType = tUserType.OFFICIAL_CERT } } });
            // A null dbBiDate has to come back null, not as a default date, and the PFO_ADVOK box
            // type and the PDZ send option have to keep their values.
            tdbResultsArray results = RoundTrip(new tdbResultsArray { dbResult = new[] { new tdbResult { dbID = "abc1234", dbType = tDbType.PFO_ADVOK, dbBiDate = null, dbSendOptions = tdbResultDbSendOptions.PDZ } } });

            Assert.Equal("T1", users.dbUserInfo[0].AIFOTicket);
            Assert.Equal(tUserType.OFFICIAL_CERT, users.dbUserInfo[0].userType);
            Assert.Equal(tDbType.PFO_ADVOK, results.dbResult[0].dbType);
            Assert.Null(results.dbResult[0].dbBiDate);
            Assert.Equal(tdbResultDbSendOptions.PDZ, results.dbResult[0].dbSendOptions);
        }
    }
}
