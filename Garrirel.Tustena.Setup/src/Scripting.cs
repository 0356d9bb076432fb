/*
 * Runs a SQL script file as batches separated by a line starting with GO, all on one connection
 * inside one transaction. Everything is committed only if every batch succeeds; the first failing
 * batch rolls back and stops the run. Returns null on success, or error text in HTML form ("<br>"
 * separated) for the caller to display.
 */
using System;
using System.IO;
using System.Data.SqlClient;
using Garrirel.Tustena.Setup;

namespace Garrirel.Tustena.Setup
{
	public class Scripting
	{
		public static string DoBatchFileQuery(string sFileName, string connectionString) 
		{ 
			string errString = null; 
			
			StreamReader sr = null;
			try{
				sr = new StreamReader(sFileName);
			}catch(Exception e){
				// errString is null here, so the result is "<br>" followed by the message.
				errString +="<br>"+e.Message;
				return errString;
			}
			
			if (sr != null) 
			{
				string query = sr.ReadToEnd(); 
				sr.Close();

				int start = 0; 
				int end = 0; 
				bool error = false; 
	             
				// Exceptions from opening the connection are not caught here and reach the caller.
				SqlConnection cn = new SqlConnection(connectionString);
				cn.Open();
				SqlTransaction trans = cn.BeginTransaction();

				// Only text followed by CRLF and GO is executed, so the script must use CRLF line
				// endings and end with a GO line; text after the last separator is never sent.
				while( (end = query.IndexOf("\r\nGO", start)) > -1)
				{ 
					string sql = query.Substring(start,end-start);
					// 4 is the length of the separator; for "A\r\nGO\r\nB\r\nGO" the batches are
					// "A", then "\r\nB", and start ends at 12.
					start = end + 4; 
	    
					SqlCommand cmd = new SqlCommand(sql,cn);
					cmd.Transaction = trans;
					cmd.CommandType = System.Data.CommandType.Text;
					try
					{
						cmd.ExecuteNonQuery();
					}
					catch (Exception e){ 
						errString += "<br>SQL DB Error executing command: "+sql+"<br>ERROR Reported: "+e.Message; 
						error = true; 						
						try{
							trans.Rollback();
						}catch{
							// A server that aborted the transaction has rolled it back already.
						}
						break;
					} 
				}
				// A script with no separator runs nothing, commits the empty transaction and
				// returns null.
				if (!error)
					trans.Commit();

				cn.Close();
			}
			return errString; 
		}
	}
}
