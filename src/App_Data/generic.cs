/*
 * Strongly typed wrapper for the Crystal report embedded in the assembly as
 * MvcApplication2.App_Data.generic.rpt. The ReportClass base finds the layout through ResourceName
 * and FullResourceName, and the setters of both ignore assignments. The Section and parameter
 * properties are positional shortcuts into the loaded report: SectionN reads Sections[N-1], and
 * the two parameter properties read ParameterFields[0] and [1].
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
namespace MvcApplication2.App_Data
{
    public class generic : ReportClass
    {
        public generic()
        {
        }
        public override string ResourceName
        {
            get
            {
                return "generic.rpt";
            }
            set
            {
                // do nothing
            }
        }
        
        public override bool NewGenerator
        {
            get
            {
                return true;
            }
            set
            {
                // do nothing
            }
        }

        /// <summary>
        /// Must equal the namespace-qualified name under which generic.rpt is embedded, because the
        /// base class locates the layout by this name.
        /// </summary>
        public override string FullResourceName
        {
            get
            {
                return "MvcApplication2.App_Data.generic.rpt";
            }
            set
            {
                // do nothing
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section Section1
        {
            get
            {
                // Sections are addressed by position, so adding, removing or reordering sections
                // in the .rpt file changes which section each of these five properties returns.
                return ReportDefinition.Sections[0];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section Section2
        {
            get
            {
                return ReportDefinition.Sections[1];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section Section3
        {
            get
            {
                return ReportDefinition.Sections[2];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section Section4
        {
            get
            {
                return ReportDefinition.Sections[3];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Section Section5
        {
            get
            {
                return ReportDefinition.Sections[4];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_fromDate
        {
            get
            {
                // The field order in the report decides this mapping: it returns whichever
                // parameter is first rather than looking up fromDate by name, while the controller
                // sets its parameter values by name.
                return DataDefinition.ParameterFields[0];
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public CrystalDecisions.Shared.IParameterField Parameter_toDate
        {
            get
            {
                return DataDefinition.ParameterFields[1];
            }
        }
    }
}
