/*
 * Checks that the cached report's CreateReport returns the typed generic report, and that its five
 * section accessors and two parameter accessors carry the names the template supplies.
 */
using MvcApplication2.App_Data;
using Xunit;

namespace MvcApplication2.Tests
{
    public class ReportTests
    {
        [Fact]
        public void CachedgenericCreatesTheTypedReportFromTheEmbeddedTemplate()
        {
            generic report = Assert.IsType<generic>(new Cachedgeneric().CreateReport());

            Assert.Equal(new[] { "Section1", "Section2", "Section3", "Section4", "Section5" },
                new[] { report.Section1.Name, report.Section2.Name, report.Section3.Name, report.Section4.Name, report.Section5.Name });
            Assert.Equal("fromDate", report.Parameter_fromDate.Name);
            Assert.Equal("toDate", report.Parameter_toDate.Name);
        }
    }
}
