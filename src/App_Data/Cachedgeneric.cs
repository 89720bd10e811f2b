/*
 * Exposes the generic report to Crystal's report-caching mechanism through ICachedReport.
 * CreateReport builds a new generic instance and gives it this component's Site, so the report
 * shares the hosting container. The cache settings are fixed: caching is on, database logon info
 * is not shared, and the timeout comes from CachedReportConstants.DEFAULT_TIMEOUT. The setters
 * discard any assigned value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
namespace MvcApplication2.App_Data
{
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class Cachedgeneric : Component, ICachedReport
    {
        public Cachedgeneric()
        {
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            // Always true, and assignments are ignored, so callers cannot turn caching off for one
            // instance.
            get
            {
                return true;
            }
            set
            {
                // do nothing
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
                // do nothing
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                // do nothing
            }
        }
        
        /// <summary>
        /// Each call returns a new report object rather than a shared one.
        /// </summary>
        public virtual ReportDocument CreateReport()
        {
            generic rpt = new generic();
            rpt.Site = this.Site;
            return rpt;
        }

        /// <summary>
        /// Returning null supplies no custom cache key for the request.
        /// </summary>
        public virtual String GetCustomizedCacheKey(RequestContext request)
        {
            return null;
        }
    }
}
