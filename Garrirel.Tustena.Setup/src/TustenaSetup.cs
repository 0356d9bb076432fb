/*
 * Web page that drives setup: on the first request it checks that the page folder is writable and
 * that a connection string from app settings opens, otherwise it shows the login panel. A login
 * postback builds a connection string from the text boxes and tests it. Once a connection opens,
 * CheckVersion reads the highest schema version and DBokContinue passes it to
 * Install.InstallApplication, then shows the panel that matches the outcome. DBPresent and DBLost
 * keep the connection string in ViewState so a Continue button can call DBokContinue again with
 * version "0".
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Garrirel.Tustena.Setup;
using System.Configuration;
using System.Data.SqlClient;

namespace Garrirel.Tustena.Setup
{
    public class TustenaSetup : System.Web.UI.Page
	{
		protected System.Web.UI.WebControls.TextBox TxtServerName;
		protected System.Web.UI.WebControls.TextBox TxtDatabase;
		protected System.Web.UI.WebControls.TextBox TxtUsername;
		protected System.Web.UI.WebControls.Button Submit;
		protected System.Web.UI.WebControls.Panel DBLogin;
		protected System.Web.UI.WebControls.TextBox TxtPassword;
		protected System.Web.UI.WebControls.Panel PermissionError;
		protected System.Web.UI.WebControls.Panel BadConnectionString;
		protected System.Web.UI.WebControls.Panel AlreadyExists;
		protected System.Web.UI.WebControls.Panel NotFirstSetup;
		protected System.Web.UI.WebControls.Button Continue;
		protected System.Web.UI.WebControls.Button Continue2;
		protected System.Web.UI.WebControls.Literal LblCritical;
		protected System.Web.UI.WebControls.Literal LblCriticalError;
		protected System.Web.UI.WebControls.Panel Critical;
		protected System.Web.UI.WebControls.Label LblError;
		/// <summary>
		/// False unless Continue_Click sets it; a new page object is made per request, so it never
		/// carries over.
		/// </summary>
		bool keepDatabase;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
			// Hidden on each request; DBLogin, NotFirstSetup and Critical keep whatever visibility
			// view state brings back.
			BadConnectionString.Visible=false;
			PermissionError.Visible=false;
			LblError.Visible=false;
			AlreadyExists.Visible=false;

			string version = "-1";
			string connectionString = null;

            if (!Page.IsPostBack)
			{
                LblError.ForeColor = Color.Red;

				if (Install.IsRootWritable(Server.MapPath(".")))	
				{
					connectionString = ConfigurationSettings.AppSettings["Connection"];
                    if (connectionString != null)
                    {
                        if (!CheckConnection(connectionString))
                        {
                            BadConnectionString.Visible = true;
                            DBLogin.Visible = true;
                            return;
                        }
                    }
                    else
                    {
                        DBLogin.Visible = true;
                        return;
                    }
				}else{
					PermissionError.Visible=true;
					return;
				}
			}
			else if (!DBLogin.Visible)
				// A Continue button posted back: its handler goes on with the connection kept from the login.
				return;

			// On a login postback this is still null and the text boxes supply the values; on a
			// first request the configured string is tested a second time below.
			if (connectionString == null)
				connectionString = MakeSqlConnectionString(TxtServerName.Text,TxtDatabase.Text,TxtUsername.Text,TxtPassword.Text,false);	
		
			if (!CheckConnection(connectionString)) 
			{
                // LblError.Text holds the message CheckConnection has just written.
                LblError.Text = "Connection string is not valid, try again...<br><i>" + LblError.Text + "</i>";
                DBLogin.Visible = true;
                LblError.Visible = true;
            }
			else
			{
				// "-1" when the Version table can't be read or has no rows.
				version = CheckVersion(connectionString);

				DBokContinue(version, connectionString);
			}
		}

		void DBokContinue(string version, string connectionString)
		{
			try{
				// int.Parse throws on a version that is not a whole number; the catch below shows
				// it as an unhandled exception.
				switch(Install.InstallApplication(int.Parse(version), connectionString, keepDatabase))
				{
					case Install.InstallState.WriteError:
						DBLogin.Visible=false;
						PermissionError.Visible=true;
						break;
					case Install.InstallState.DBPresent:
						DBLogin.Visible=false;
						AlreadyExists.Visible=true;
						// Read back by Continue_Click on the next postback.
						ViewState["connection"]=connectionString;
						break;
					case Install.InstallState.DBLost:
						DBLogin.Visible=false;
						NotFirstSetup.Visible=true;
						ViewState["connection"]=connectionString;
						break;
					case Install.InstallState.UpdateError:
						CriticalError("Error during Database UPDATE activity", this.Context.Items["error"].ToString());
						break;
					case Install.InstallState.InstallError:
						CriticalError("Error during Database INSERT activity", this.Context.Items["error"].ToString());
						break;
					default:
						//do nothing! Let the page load so user can configure!
						break;
				}
			}
			catch(Exception er){
				CriticalError("Unhandled Exception Detected",er.Message);
			}
		}

		
		void CriticalError(string message, string error)
		{
			DBLogin.Visible=false;
			LblCritical.Text=message;
			LblCriticalError.Text=error;
			Critical.Visible=true;
		}
		

		
		/// <summary>
		/// Example: blank server and database with user "sa" and password pa"ss gives
		/// Server="(local)";Database="Tustena";User ID="sa";Password="pa""ss";.
		/// </summary>
		string MakeSqlConnectionString(string serverName, string databaseName, string userName, string password, bool integrated) 
		{
			if (serverName == string.Empty)
				serverName = "(local)";
			if (databaseName == string.Empty)
				databaseName = "Tustena";
			return string.Format("Server={0};Database={1};User ID={2};Password={3};",QuoteConnectionValue(serverName),QuoteConnectionValue(databaseName),QuoteConnectionValue(userName),QuoteConnectionValue(password));
		}

		/// <summary>
		/// Double quotes keep ";" or "=" inside a value from ending it; inner quotes are doubled,
		/// and null becomes "".
		/// </summary>
		private static string QuoteConnectionValue(string value)
		{
			if (value == null)
				value = string.Empty;
			return "\"" + value.Replace("\"", "\"\"") + "\"";
		}

		#region Web Form Designer generated code
		/// <summary>
		/// Handlers must be attached before base.OnInit so that Load and the button clicks reach
		/// this class.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Submit.Click += new EventHandler(Submit_Click);
			this.Continue.Click += new EventHandler(Continue_Click);
			this.Continue2.Click += new EventHandler(Continue_Click);
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion

		private void Submit_Click(object sender, EventArgs e)
		{
		
		}

		/// <summary>
		/// Writes any database error into LblError and still returns "-1".
		/// </summary>
		string CheckVersion(string connectionString)
		{
			SqlConnection cn = new SqlConnection(connectionString);
			string version="-1";
			SqlCommand cmd = new SqlCommand("select  max(Version) from Version",cn);

			try{
				cn.Open();
				object max = cmd.ExecuteScalar();
				if (max != null && max != DBNull.Value)
					version = max.ToString();
				
			}catch(Exception e){
				LblError.Text="Database error: "+e.Message;
			}finally{
				cn.Close();
			}

			return version;
		}

		/// <summary>
		/// Only opens and closes the connection; the failure message goes into LblError.
		/// </summary>
		bool CheckConnection(string connectionString)
		{
			SqlConnection cn = new SqlConnection(connectionString);
			try{
				cn.Open();
			}catch(Exception e){
				LblError.Text="Database error: "+e.Message;
				return false;
			}finally{
				cn.Close();
			}
			return true;
		}

		/// <summary>
		/// With version "0" and SetupDate present, Install runs update script 1; without SetupDate,
		/// only the Continue button, through keepDatabase, leads to setup being recorded instead of
		/// DBPresent again.
		/// </summary>
		private void Continue_Click(object sender, EventArgs e)
		{
			// Continue on AlreadyExists keeps the database that is there and records the setup.
			keepDatabase = sender == Continue;
			// ViewState["connection"] is set only by the DBPresent and DBLost cases.
			DBokContinue("0",ViewState["connection"].ToString());
		}

	}
}
