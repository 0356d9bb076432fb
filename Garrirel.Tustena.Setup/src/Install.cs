/*
 * Records a first install of the application or brings its database up one schema version,
 * depending on whether web.config already has a SetupDate app setting and on the version number
 * the caller read from the database (-1 when none could be read). A fresh install runs the first
 * script in ~/install/sql through Scripting, then writes SetupDate and ConfigVersion into
 * web.config through WebConfig. An update runs the single script numbered one above the current
 * version. Script errors are left in HttpContext.Current.Items["error"] for the page to show, so
 * every path here needs a current HTTP request.
 */
using System;
using System.IO;
using System.Xml;
using System.Data.SqlClient;
using System.Web;
using System.Configuration;
using Garrirel.Tustena.Setup;

namespace Garrirel.Tustena.Setup
{
	public class Install
	{
		/// <summary>
		/// Outcomes of InstallApplication; the setup page maps each one to a panel or an error
		/// message.
		/// </summary>
		internal enum InstallState {Ok, Updated, DBPresent, WriteError, DBLost, UpdateError, InstallError}

		
		/// <summary>
		/// Reports false if creating or writing dummy.txt in dir throws for any reason, and true
		/// once the write has gone through.
		/// </summary>
		internal static bool IsRootWritable(string dir) {
			
			StreamWriter swWrite;
			try {
				swWrite = new StreamWriter( Path.Combine(dir, "dummy.txt") );
				swWrite.Write("dummy");
				swWrite.Close();
			}
			catch {
				return false;
			}
			return true;
		}
		
		
		
		
		/// <summary>
		/// Examples: no SetupDate, version 3, keepDatabase false gives DBPresent and changes
		/// nothing; the same with keepDatabase true records the setup without running a script and
		/// gives Ok; SetupDate present and version 3 runs script 4 and gives Updated.
		/// </summary>
		internal static InstallState InstallApplication(int version, string connectionString, bool keepDatabase) 
		{
			if (ConfigurationSettings.AppSettings["SetupDate"] == null) {
				if (version == -1 || keepDatabase) {
					// Database not created, or the one there is kept.
					if (!keepDatabase && !MakeNewDB(connectionString))
						return InstallState.InstallError;

					XmlDocument xmlDoc;
					WebConfig config = new WebConfig();
					xmlDoc = config.LoadConfig();
					xmlDoc = config.AddAppSetting(xmlDoc, "SetupDate",System.DateTime.Now.ToShortDateString());
					xmlDoc = config.AddAppSetting(xmlDoc, "ConfigVersion","1");

					// SaveConfig returns null on success, otherwise the exception text; by then
					// any new-database script has already been committed.
					string lastError = config.SaveConfig(xmlDoc);
					if(lastError != null)
						return InstallState.WriteError;						
				} else {
					return InstallState.DBPresent;
				}
			}else{
				// The configuration says setup happened, but no version could be read from the
				// database.
				if (version == -1) {
					return InstallState.DBLost;
				} else {
					// eseguo l'update
					if (!UpdateDB(version, connectionString))
						return InstallState.UpdateError;
					return InstallState.Updated;
				}
			}

			return InstallState.Ok;
		}

		private static bool MakeNewDB(string connectionString) 
		{
			string errString = null;
			string path = HttpContext.Current.Server.MapPath("~/install/sql");

			errString = Scripting.DoBatchFileQuery(Path.Combine(path, "tustena_0.sql"), connectionString);

			if (errString != null)
			{
				HttpContext.Current.Items["error"] = errString;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Example: version 2 runs script 3 only, so a database several versions behind advances
		/// one step per call.
		/// </summary>
		private static bool UpdateDB(int version, string connectionString) {
			string path = HttpContext.Current.Server.MapPath("~/install/sql");

			string query = String.Format("tustena_{0}.sql",version+1);
			string errString = null;

			if (query != null)
			{
				errString = Scripting.DoBatchFileQuery(Path.Combine(path, query),connectionString);
				if (errString != null)
				{
					HttpContext.Current.Items["error"] = errString;
					return false;
				}
			}
			else
			{
				HttpContext.Current.Items["error"] = "Script not found: "+query;
				return false;
			}
			return true;
		}
	}
}
