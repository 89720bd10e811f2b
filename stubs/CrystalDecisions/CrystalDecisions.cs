// Stand-in for the Crystal Reports runtime, which can't be had here: only the members that
// MvcApplication2 calls. A template is a text file with one "section", "parameter" or "field"
// line per name; the export renders the parameter values and the data rows as a PDF. Like the
// runtime, each loaded report holds one of a limited number of jobs until it is disposed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Web;
using CrystalDecisions.Shared;
using UglyToad.PdfPig.Content;
using UglyToad.PdfPig.Core;
using UglyToad.PdfPig.Fonts.Standard14Fonts;
using UglyToad.PdfPig.Writer;

namespace CrystalDecisions.Shared
{
    public enum ExportFormatType
    {
        PortableDocFormat
    }

    /// <summary>
    /// Empty in this stub, unlike the Crystal runtime, where ExportOptions carries the export
    /// destination and format settings.
    /// </summary>
    public class ExportOptions
    {
    }

    public class RequestContext
    {
    }

    public interface IParameterField
    {
        string Name { get; }
    }
}

namespace CrystalDecisions.ReportSource
{
    using CrystalDecisions.CrystalReports.Engine;

    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromMinutes(20);
    }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class Section
    {
        public string Name { get; set; }
    }

    public class ParameterField : IParameterField
    {
        public string Name { get; set; }
        public object Value { get; set; }
    }

    public class ReportDefinition
    {
        public List<Section> Sections { get; } = new List<Section>();
    }

    public class DataDefinition
    {
        public List<IParameterField> ParameterFields { get; } = new List<IParameterField>();
    }

    public class ReportDocument : Component
    {
        private readonly List<string> fields = new List<string>();
        private IEnumerable rows = new object[0];
        private static int jobs;
        private bool open;

        public const int JobLimit = 75;

        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();
        public DataDefinition DataDefinition { get; } = new DataDefinition();

        /// <summary>
        /// This stub reads a plain text template, one keyword and name per line, and skips lines it
        /// does not know; the Crystal runtime loads its binary .rpt format instead.
        /// </summary>
        public void Load(string path)
        {
            Read(new StreamReader(path));
        }

        protected void Read(TextReader template)
        {
            using (template)
            {
                if (Interlocked.Increment(ref jobs) > JobLimit)
                {
                    Interlocked.Decrement(ref jobs);
                    throw new InvalidOperationException("All " + JobLimit + " report jobs are held by reports that were not disposed");
                }
                open = true;
                string line;
                while ((line = template.ReadLine()) != null)
                {
                    string[] parts = line.Trim().Split(new[] { ' ' }, 2);
                    if (parts[0] == "section")
                        ReportDefinition.Sections.Add(new Section { Name = parts[1] });
                    else if (parts[0] == "parameter")
                        DataDefinition.ParameterFields.Add(new ParameterField { Name = parts[1] });
                    else if (parts[0] == "field")
                        fields.Add(parts[1]);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && open)
            {
                open = false;
                Interlocked.Decrement(ref jobs);
            }
            base.Dispose(disposing);
        }

        public void SetDataSource(IEnumerable data)
        {
            rows = data;
        }

        public void SetParameterValue(string name, object value)
        {
            ParameterField field = (ParameterField)DataDefinition.ParameterFields.Find(p => p.Name == name);
            if (field == null)
                throw new ArgumentException("The report has no parameter field " + name);
            field.Value = value;
        }

        /// <summary>
        /// This stub ignores the format argument and always writes a plain text PDF of the
        /// parameter values and of row properties read by reflection; the Crystal runtime renders
        /// the report's designed sections in the chosen format.
        /// </summary>
        public void ExportToHttpResponse(ExportFormatType format, HttpResponse response, bool asAttachment, string name)
        {
            List<string> lines = new List<string>();
            foreach (ParameterField field in DataDefinition.ParameterFields)
                lines.Add(field.Name + ": " + field.Value);
            lines.Add(string.Join("    ", fields));
            foreach (object row in rows)
                lines.Add(string.Join("    ", fields.ConvertAll(f => row.GetType().GetProperty(f).GetValue(row, null))));

            PdfDocumentBuilder builder = new PdfDocumentBuilder();
            PdfDocumentBuilder.AddedFont font = builder.AddStandard14Font(Standard14Font.Helvetica);
            PdfPageBuilder page = null;
            for (int i = 0; i < lines.Count; i++)
            {
                if (i % 45 == 0)
                    page = builder.AddPage(PageSize.A4);
                page.AddText(lines[i], 11, new PdfPoint(50, 790 - 16 * (i % 45)), font);
            }

            response.ContentType = "application/pdf";
            response.AddHeader("Content-Disposition", (asAttachment ? "attachment" : "inline") + "; filename=" + name + ".pdf");
            response.BinaryWrite(builder.Build());
            // Ending the response would be caught by the caller's catch-all here, so later content
            // is suppressed instead.
            response.Flush();
            response.SuppressContent = true;
        }
    }

    public class ReportClass : ReportDocument
    {
        public ReportClass()
        {
            Read(new StreamReader(GetType().Assembly.GetManifestResourceStream(FullResourceName)));
        }

        public virtual string ResourceName { get; set; }
        public virtual bool NewGenerator { get; set; }
        public virtual string FullResourceName { get; set; }
    }
}
