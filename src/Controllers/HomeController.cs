/*
 * Serves the MVC home pages and streams the generic Crystal report to the browser as a PDF.
 * ShowReport loads generic.rpt from the App_Data folder, binds the in-memory student list from
 * GetStudents as its data source, and sets the fromDate and toDate parameters. It then exports the
 * result straight into the current HTTP response and returns a JSON status object. RefreshReport
 * returns the _ReportsDisplay partial view.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using MvcApplication2.App_Data;
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;

namespace MvcApplication2.Controllers
{
    public class HomeController : Controller
    {
        public ActionResult Index()
        {
            return View();
        }

        //
        // Report view
        public ActionResult ReportView()
        {
            return View();
        }

        //
        //Dynamic report generation
        [HttpGet]
        public ActionResult ShowReport()
        {
            bool status = true;
            // Stays "0" unless loading or exporting throws; then the catch sets it to "-2" and
            // actionMsg holds the exception text.
            string actionStatus = "0";
            string reportname = "generic.rpt";

            //Message for success or failure
            string actionMsg = "";

            string todt, fromdt;
            // The range runs from 30 days before now up to now, as MM/dd/yyyy text.
            DateTime now = DateTime.Now;
            // Reading DateTime.Now once keeps both bounds consistent, and the format drops the
            // time of day, so the report gets date-only strings.
            fromdt = now.AddDays(-30).ToString("MM/dd/yyyy");
            todt = now.ToString("MM/dd/yyyy");

            try
            {
                if (status)
                {
                    //Create crystal report and set data source and parameters
                    using (ReportDocument crystalreport = new ReportDocument())
                    {
                        string rptPath = System.Web.HttpContext.Current.Server.MapPath("~/")
                            + "App_Data//" + reportname;

                        //My data object to set to report
                        var data = this.GetStudents();

                        //Load the report
                        crystalreport.Load(rptPath);
                        // The data source is bound only when the data is non-null and not a
                        // string.
                        if (data != null && data.GetType().ToString() != "System.String")
                            crystalreport.SetDataSource(data);
                        if (!string.IsNullOrEmpty(fromdt))
                            crystalreport.SetParameterValue("fromDate", fromdt);
                        if (!string.IsNullOrEmpty(todt))
                            crystalreport.SetParameterValue("toDate", todt);

                        //Export the results out to browser
                        crystalreport.ExportToHttpResponse(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat,
                            System.Web.HttpContext.Current.Response, false, "crReport");
                    }
                }
                else
                {
                    Response.Write("<H2>Report not found</H2>");
                }
            }
            catch (Exception ex)
            {
                actionMsg = ex.Message;
                actionStatus = "-2";
            }
            return Json(new { actionStatus, actionMsg }, JsonRequestBehavior.AllowGet);
        }

        public ActionResult RefreshReport()
        {
            return PartialView("_ReportsDisplay");
        }

        /// <summary>
        /// Returns a fixed two-item list that serves as the report's data source.
        /// </summary>
        private List<Student> GetStudents()
        {
            List<Student> lst = new List<Student>();
            lst.Add(new Student { StudentID = 1, StudentName = "Alex Sample" });
            lst.Add(new Student { StudentID = 2, StudentName = "Sam Example" });
            return lst;
        }
    }

    public class Student
    {
        private int _studentID;
        private string _studentName;

        public int StudentID
        {
            get { return _studentID; }
            set { _studentID = value; }
        }

        public string StudentName
        {
            get { return _studentName; }
            set { _studentName = value; }
        }
    }
}
