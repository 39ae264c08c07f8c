/*
 * Picks the database template that fits the current licence and turns templates into names and
 * associations. The pattern and template strings are read from application properties on first
 * access and cached in public static fields, which setters or direct writes can replace.
 * GetTemplateNameByLicence chains the licence check into the name lookup.
 */
namespace de.allalia.ChampionSeries.Modules.Configurator.db.StartUp
{
	using System;
	using de.allalia.Framework.Licence.Data;
	using de.allalia.Framework.Licence;
	using de.allalia.Libraries.Properties;

	public class DbTemplates
	{
		/// <summary>
		/// Null means not yet loaded, so assigning null makes the next get read the property again.
		/// </summary>
		public static String projectPattern = null;
		public static String projectTemplate = null;

		public static String ProjectPattern
		{
			get
			{
				if (DbTemplates.projectPattern == null)
				{
					DbTemplates.projectPattern = ApplicationProperties.Get("de.allalia.ChampionSeries.Modules.Configurator.ProjectPattern").ToString();
				}
				return DbTemplates.projectPattern;
			}
			set
			{
				DbTemplates.projectPattern = value;
			}
		}
		public static String ProjectTemplate
		{
			get
			{
				if (DbTemplates.projectTemplate == null)
				{
					DbTemplates.projectTemplate = ApplicationProperties.Get("de.allalia.ChampionSeries.Modules.Configurator.ProjectTemplate").ToString();
				}
				return DbTemplates.projectTemplate;
			}
			set
			{
				DbTemplates.projectTemplate = value;
			}
		}

		/// <summary>
		/// Flags are tested in the order RSB, SYROVAN, WSB and the first true one wins; with none
		/// set, ms_ is the fallback.
		/// </summary>
		public static DbTemplate GetTemplateByLicence()
		{
			if (LicenceHost.CurrentLicence.IsRSB)
			{
				return DbTemplate.ms_;
			}
			else if (LicenceHost.CurrentLicence.IsSYROVAN)
			{
				return DbTemplate.ms_h;
			}
			else if (LicenceHost.CurrentLicence.IsWSB)
			{
				return DbTemplate.ms_w;
			}
			else
			{
				return DbTemplate.ms_;
			}

		}
		
		public static String GetTemplateNameByLicence()
		{
			return GetTemplateName(GetTemplateByLicence());
		}

		public static String GetTemplateName(DbTemplate template)
		{
			if (template == DbTemplate.ms_)
			{
				return ProjectPattern;
			}
			else
			{
				// Every occurrence of the text "ms_" in ProjectTemplate becomes the template's
				// enum name, so a template "ms_db" yields "ms_hdb" for ms_h.
				return ProjectTemplate.Replace(DbTemplate.ms_.ToString(), template.ToString());
			}
		}

		public static Associations GetAssociation(DbTemplate template)
		{
			switch (template)
			{
				case DbTemplate.ms_:
					return Associations.RSB;

				case DbTemplate.ms_h:
					return Associations.SYROVAN;

				case DbTemplate.ms_w:
					return Associations.WSB;

				// mse shares the default branch, so it and any unlisted value give UNKNOWN.
				case DbTemplate.mse:
				default:
					return Associations.UNKNOWN;
			}
		}
	}
}
