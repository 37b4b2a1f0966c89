namespace Reportes
{
	using System;
	using System.Resources;
	using System.ComponentModel;
	using System.Drawing;
	using Crystal = CrystalDecisions;
	using CrystalShared = CrystalDecisions.Shared;

	/// <summary>
	/// Strong typed cached report object.
	/// </summary>
	[ToolboxBitmap(typeof(CrystalShared.ExportOptions),"report.bmp")]
	public class CachedRptLiquiacion : System.ComponentModel.Component, CrystalDecisions.ReportSource.ICachedReport 
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public CachedRptLiquiacion()
		{
		}
		
		/// <summary>
		/// Indicates if the report should be cached
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool IsCacheable
		{
			get
			{
				// Always cacheable. The setter discards assigned values, as the other settable
				// properties here also do.
				return true;
			}

			set 
			{ 
			}
		}

		/// <summary>
		/// Indicates if the report should be shared
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual bool ShareDBLogonInfo
		{
			get
			{
				// Database logon info is never shared between cached instances.
				return false;
			}
			set
			{}
		}


		/// <summary>
		/// How long the report should be kept in cache
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public virtual TimeSpan CacheTimeOut
		{
			get
			{
				return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
			}
			set
			{}
		}

		/// <summary>
		/// returns the instance of the class that this object is caching.
		/// </summary>
		public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport() 
		{
			// Each call builds a new RptLiquiacion rather than reusing one.
			RptLiquiacion rpt = new RptLiquiacion();
			// Passes this component's Site to the new report.
			rpt.Site = this.Site;
			return rpt;
		}

		/// <summary>
		/// returns a customized string that can be used as a key when caching report document instances
		/// </summary>
		public virtual System.String GetCustomizedCacheKey(CrystalDecisions.Shared.RequestContext request)
		{
			// Returning null means no customized key is ever supplied for a request.
			System.String key = null;
			return key;
		}
	}
}
