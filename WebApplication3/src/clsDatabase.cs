using System;
using System.Configuration;
using System.Data;
using System.Data.OleDb;
using Microsoft.VisualBasic.CompilerServices;

namespace WebApplication3
{
	// Define the data database class 
	public class clsDatabase
	{
		// define the database connection
		private OleDbConnection mobjConnection;
		// define the database command
		private OleDbCommand mobjCommand;

		// default constructor
		public clsDatabase()
		{
		}

		// this procedure opens a connection to the database 
		public void OpenConnection()
		{
			// Reads the connection string from the OTWT_DBConnStr app setting; a missing key
			// leaves it null and Open then fails.
			string strConnection;
			try
			{
				// get the connection string
                strConnection = ConfigurationSettings.AppSettings["OTWT_DBConnStr"];
                // only supports OLE DB
				mobjConnection = new OleDbConnection(); 
				mobjConnection.ConnectionString = strConnection;
				// open the database connection 
				mobjConnection.Open();
				// The single command object is reused by every later call, so OpenConnection must
				// run before GetDataReader, GetDataSet, ExecuteProcedure or ClearParameters.
				mobjCommand = new OleDbCommand();
				mobjCommand.Connection = mobjConnection;
			}
			catch (Exception e)
			{
				// Records the exception in the Visual Basic runtime error state before rethrowing,
				// so Err-style code sees it.
				ProjectData.SetProjectError(e);
				Exception ex = e;
				// Drops the reference so a failed open leaves no half-built connection behind.
				mobjConnection = null;
				// Rethrowing the variable with "throw ex" restarts the stack trace at this line.
				throw ex; // rethrow exception after releasing resources
			}
		}

		// this procedure closes the database connection
		public void CloseConnection()
		{
			// Safe to call twice: both fields are checked for null, and Close runs only while the
			// state is Open.
			try
			{
				// clear parameters collection 
				ClearParameters();
				// release command object
				if (! (mobjCommand == null))
				{
					// Setting the field to null releases the command without disposing it.
					mobjCommand = null;
				}
				// test to see if database connection is open
				if (! (mobjConnection == null))
				{
					// close the connection only if it is open
					if (mobjConnection.State == ConnectionState.Open)
					{
						mobjConnection.Close();
					}
					mobjConnection = null;
				}
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				Exception ex = e;
				mobjCommand = null;
				mobjConnection = null;
				throw ex; // rethrow exception after releasing resources
			}
		}

		// this procedure gets the reference to a datareader object
		public OleDbDataReader GetDataReader(string strStoredProc)
		{
			// The returned reader keeps the connection busy, so the caller must close it before
			// reusing this instance or calling CloseConnection.
			OleDbDataReader objReader;

			try
			{
				// set up the command object
				mobjCommand.CommandType = CommandType.StoredProcedure;
				mobjCommand.CommandText = strStoredProc;
				// return a reference to an OleDbDataReader object	
				objReader = mobjCommand.ExecuteReader();
				return objReader;
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				Exception ex = e;
				objReader = null;
				throw ex; // rethrow exception after releasing resources
			}
		}

		// this procedure gets the reference to a dataset object
		public DataSet GetDataSet(string strStoredProc)
		{
			DataSet objDataSet;
			OleDbDataAdapter objDataAdapter;
			DataSet rtnValue;

			try
			{
				// set up the command object
				mobjCommand.CommandType = CommandType.StoredProcedure;
				mobjCommand.CommandText = strStoredProc;
				// create the data adapter using the command object 
				objDataAdapter = new OleDbDataAdapter(mobjCommand);
				// create a new and empty dataset and fill it with data 
				objDataSet = new DataSet();	
                // The table is always named "Columns", so callers can take Tables[0]; a procedure
                // returning several result sets adds further tables after it.
                objDataAdapter.Fill(objDataSet, "Columns");
				// return a reference to the filled data set 
				rtnValue = objDataSet;
				objDataSet = null;
				objDataAdapter = null;
				return rtnValue;
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				Exception ex = e;
				objDataSet = null;
				objDataAdapter = null;
				rtnValue = null;
				throw ex; // rethrow exception after releasing resources
			}
		}

		// this procedure clears the parameters collection 
		public void ClearParameters()
		{
			try
			{
				// Throws if the command is null, that is, before OpenConnection or after
				// CloseConnection.
				if (mobjCommand.Parameters.Count > 0)
				{
					mobjCommand.Parameters.Clear();
				}
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				Exception ex = e;
				throw ex; // rethrow exception after releasing resources
			}
		}

		// this procedure executes a stored procedure within a transaction context
		public void ExecuteProcedure(string strStoredProc)
		{
			// Stays null when the failure comes before BeginTransaction; there is nothing to roll back.
			OleDbTransaction objTransaction=null;

			try
			{
				// set up the command object 
				mobjCommand.CommandType = CommandType.StoredProcedure;
				mobjCommand.CommandText = strStoredProc;
				// begin a new transaction
				objTransaction = mobjConnection.BeginTransaction();
				// The command must carry the transaction, or OLE DB refuses to run it while a
				// transaction is pending on the connection.
				mobjCommand.Transaction = objTransaction;
				mobjCommand.ExecuteNonQuery();
				objTransaction.Commit();
			}
			catch (Exception e)
			{
				ProjectData.SetProjectError(e);
				Exception ex = e;
				// Rollback runs only on failure, after which the original exception is rethrown.
				if (! (objTransaction == null))
				{
					objTransaction.Rollback();
				}
				throw ex; // rethrow exception after releasing resources
			}
			finally
			{
				if (! (objTransaction == null))
				{
					objTransaction=null;
				}
			}
		}
	} // end of the clsDatabase class
}
