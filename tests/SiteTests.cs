/*
 * Integration tests that send HTTP requests to a running site through one shared HttpClient, whose
 * base address comes from SITE_URL or else a local default. They follow the links from the home
 * page to the report view and its iframe, check that an api path is answered by Web API, and read
 * the PDF from ShowReport for its date parameters and student rows. They also request ShowReport
 * more times than the job limit allows and run it with the template moved away.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using UglyToad.PdfPig;
using Xunit;

namespace MvcApplication2.Tests
{
    // Requests to the site that the README's test command starts, at SITE_URL.
    public class SiteTests
    {
        /// <summary>
        /// Static and shared by both test classes; relative paths such as "Home/ShowReport" resolve
        /// against the base address only because it ends in a slash.
        /// </summary>
        public static readonly HttpClient Client = new HttpClient
        {
            BaseAddress = new Uri(Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/")
        };

        [Fact]
        public async Task PagesLeadToTheReportDisplay()
        {
            Assert.Contains("href=\"/Home/ReportView\"", await Client.GetStringAsync(""));
            string view = await Client.GetStringAsync("Home/ReportView");
            Assert.Contains("<iframe src=\"/Home/ShowReport\"", view);
            Assert.Contains("href=\"/Home/RefreshReport\"", view);
            Assert.StartsWith("<iframe src=\"/Home/ShowReport\"", await Client.GetStringAsync("Home/RefreshReport"));
        }

        [Fact]
        public async Task ApiRouteIsAnsweredByWebApi()
        {
            HttpResponseMessage response = await Client.GetAsync("api/values");

            // Web API answers an unknown controller with a JSON 404 that names it, so together
            // these three checks show that the api path reached Web API rather than MVC.
            Assert.Equal(HttpStatusCode.NotFound, response.StatusCode);
            Assert.Equal("application/json", response.Content.Headers.ContentType.MediaType);
            Assert.Contains("controller named 'values'", await response.Content.ReadAsStringAsync());
        }
    }

    public class ShowReportTests
    {
        [Fact]
        public async Task ShowReportExportsTheStudentsOfTheLast30DaysAsPdf()
        {
            // Taken before the request, so the expected dates agree with the server's as long as
            // the day does not change in between.
            DateTime today = DateTime.Now;
            HttpResponseMessage response = await SiteTests.Client.GetAsync("Home/ShowReport");

            Assert.Equal("application/pdf", response.Content.Headers.ContentType.MediaType);
            using (PdfDocument pdf = PdfDocument.Open(await response.Content.ReadAsByteArrayAsync()))
            {
                string text = string.Join("\n", pdf.GetPages().Select(p => p.Text));
                Assert.Contains("fromDate: " + today.AddDays(-30).ToString("MM/dd/yyyy"), text);
                Assert.Contains("toDate: " + today.ToString("MM/dd/yyyy"), text);
                // Each row is its field values joined by four spaces, the way the export writes
                // them.
                Assert.Contains("1    Alex Sample", text);
                Assert.Contains("2    Sam Example", text);
            }
        }

        [Fact]
        public async Task ShowReportReleasesItsReportJob()
        {
            // Sends JobLimit + 1 requests, 76 with a limit of 75; if ShowReport left its report
            // undisposed, the request past the limit could not load the report and would return no
            // PDF.
            for (int i = 0; i <= CrystalDecisions.CrystalReports.Engine.ReportDocument.JobLimit; i++)
            {
                HttpResponseMessage response = await SiteTests.Client.GetAsync("Home/ShowReport");
                Assert.Equal("application/pdf", response.Content.Headers.ContentType.MediaType);
            }
        }

        [Fact]
        public async Task ShowReportWithoutTheTemplateAnswersStatusMinus2()
        {
            // Climbs four levels from the test output directory to the site's template, and moves
            // it away so that loading the report fails.
            string template = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../src/App_Data/generic.rpt");
            File.Move(template, template + ".aside");
            try
            {
                string json = await SiteTests.Client.GetStringAsync("Home/ShowReport");
                // Instead of a PDF, the site is expected to answer with JSON that carries
                // actionStatus -2 and names the missing template.
                Assert.Contains("\"actionStatus\":\"-2\"", json);
                Assert.Contains("generic.rpt", json);
            }
            finally
            {
                // Done in finally so that later tests still find the template even when an
                // assertion above fails.
                File.Move(template + ".aside", template);
            }
        }
    }
}
