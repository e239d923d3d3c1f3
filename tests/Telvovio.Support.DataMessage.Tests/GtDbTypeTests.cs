/*
 * Checks GtDbType's mapping between tDbType values and data-box numbers in both directions; the
 * plain methods throw on a value outside the table, while the overload with a default and
 * GetEnumNullable give that default or null instead.
 */
using System;
using Xunit;

namespace Telvovio.Support.DataMessage.Tests
{
    public class GtDbTypeTests
    {
        [Fact]
        public void TypesMapToDataSourceNumbersAndBack()
        {
            Assert.Equal(10, GtDbType.GetNum(tDbType.OVM));
            Assert.Equal(39, GtDbType.GetNum(tDbType.PFO_AZI));
            Assert.Throws<Exception>(() => GtDbType.GetNum((tDbType)99));

            Assert.Equal(31, GtDbType.GetNum(tDbType.PFO_ADVOK, -1));
            Assert.Equal(-1, GtDbType.GetNum(null, -1));

            Assert.Equal(tDbType.PO_ZAK, GtDbType.GetEnum(21));
            Assert.Equal(tDbType.PFO_REQ, GtDbType.GetEnum(50));
            Assert.Throws<Exception>(() => GtDbType.GetEnum(99));

            Assert.Equal(tDbType.FO, GtDbType.GetEnumNullable(40));
            Assert.Equal(tDbType.PFO_ARCH, GtDbType.GetEnumNullable(37));
            Assert.Null(GtDbType.GetEnumNullable(99));
        }
    }
}
