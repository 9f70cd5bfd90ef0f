/*
 * Tests clsDatabase against a live MariaDB: reading p_test as a DataSet and as a reader,
 * committing a procedure's insert, rolling back when a procedure signals an error, and failing to
 * open without a connection string. The constructor rebuilds two InnoDB tables and two procedures
 * in the test schema before each test. Sql works beside clsDatabase on its own connection, to set
 * up and to count what was really committed. Opener runs in a separate AppDomain whose
 * configuration has no app settings, and hands back the exception as text.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using MySqlConnector;
using WebApplication3;
using Xunit;

namespace Tests
{
	// clsDatabase against MariaDB as ./start-site leaves it (WebApplication3/db/schema.sql),
	// with the app setting of App.config; ExecuteProcedure runs procedures made here in
	// Pck_UserViews_Test (tests/setup.sql).
	public class ClsDatabaseTests
	{
		/// <summary>
		/// xUnit builds a new instance for every test, so CREATE OR REPLACE empties t_commit and
		/// t_fail each time, and a test can expect exact row counts such as 1 or 0.
		/// </summary>
		public ClsDatabaseTests()
		{
			Sql("CREATE OR REPLACE TABLE Pck_UserViews_Test.t_commit (id INT AUTO_INCREMENT PRIMARY KEY) ENGINE=InnoDB");
			Sql("CREATE OR REPLACE TABLE Pck_UserViews_Test.t_fail (id INT AUTO_INCREMENT PRIMARY KEY) ENGINE=InnoDB");
			Sql("CREATE OR REPLACE PROCEDURE Pck_UserViews_Test.p_commit() INSERT INTO Pck_UserViews_Test.t_commit () VALUES ()");
			// p_fail inserts a row before it signals, so that row survives only if the caller
			// commits after the error; the rollback test expects none.
			Sql("CREATE OR REPLACE PROCEDURE Pck_UserViews_Test.p_fail() BEGIN INSERT INTO Pck_UserViews_Test.t_fail () VALUES (); SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'p_fail fails'; END");
		}

		// Runs SQL straight through MySqlConnector with the setting's connection string, less Provider=.
		static object Sql(string sql)
		{
			DbConnectionStringBuilder b = new DbConnectionStringBuilder { ConnectionString = ConfigurationManager.AppSettings["OTWT_DBConnStr"] };
			// DbConnectionStringBuilder parses the string into keys, so Provider is dropped
			// wherever it stands in the string.
			b.Remove("Provider");
			using (MySqlConnection c = new MySqlConnection(b.ConnectionString))
			{
				c.Open();
				// ExecuteScalar gives the first column of the first row, such as the COUNT(*)
				// result, which callers pass through Convert.ToInt64.
				return new MySqlCommand(sql, c).ExecuteScalar();
			}
		}

		static readonly string[] Subjects = { "Mathematics", "Physics", "Chemistry", "History", "English" };

		[Fact]
		public void GetDataSetReturnsPTestRowsAsTableColumns()
		{
			clsDatabase db = new clsDatabase();
			db.OpenConnection();
			DataTable t = db.GetDataSet("Pck_UserViews.p_test").Tables[0];
			db.CloseConnection();
			Assert.Equal("Columns", t.TableName);
			Assert.Equal(new[] { "SUBJECT", "Term1", "Term2", "Term3" }, new[] { t.Columns[0].ColumnName, t.Columns[1].ColumnName, t.Columns[2].ColumnName, t.Columns[3].ColumnName });
			Assert.Equal(Subjects.Length, t.Rows.Count);
			Assert.Equal("Mathematics", t.Rows[0]["SUBJECT"]);
			// 72 for Mathematics' first term is data from the schema, not something clsDatabase
			// computes.
			Assert.Equal(72.0, Convert.ToDouble(t.Rows[0][1]));
		}

		[Fact]
		public void GetDataReaderReadsPTestRows()
		{
			clsDatabase db = new clsDatabase();
			db.OpenConnection();
			var r = db.GetDataReader("Pck_UserViews.p_test");
			List<string> read = new List<string>();
			while (r.Read())
				read.Add((string)r["SUBJECT"]);
			r.Close();
			db.CloseConnection();
			Assert.Equal(Subjects, read);
		}

		[Fact]
		public void ExecuteProcedureCommits()
		{
			clsDatabase db = new clsDatabase();
			db.OpenConnection();
			db.ExecuteProcedure("Pck_UserViews_Test.p_commit");
			db.CloseConnection();
			Assert.Equal(1L, Convert.ToInt64(Sql("SELECT COUNT(*) FROM Pck_UserViews_Test.t_commit")));
		}

		[Fact]
		public void ExecuteProcedureRollsBackWhenTheProcedureFails()
		{
			clsDatabase db = new clsDatabase();
			db.OpenConnection();
			// Assert.Throws accepts exactly MySqlException, not a subclass, and the SIGNAL's
			// MESSAGE_TEXT arrives as e.Message.
			MySqlException e = Assert.Throws<MySqlException>(() => db.ExecuteProcedure("Pck_UserViews_Test.p_fail"));
			// A transaction still open on the connection would refuse this one.
			db.ExecuteProcedure("Pck_UserViews_Test.p_commit");
			db.CloseConnection();
			Assert.Equal("p_fail fails", e.Message);
			// These counts use Sql's own connection after clsDatabase's is closed, so only
			// committed rows are seen.
			Assert.Equal(0L, Convert.ToInt64(Sql("SELECT COUNT(*) FROM Pck_UserViews_Test.t_fail")));
			Assert.Equal(1L, Convert.ToInt64(Sql("SELECT COUNT(*) FROM Pck_UserViews_Test.t_commit")));
		}

		[Fact]
		public void OpenConnectionFailsWithoutTheConnectionString()
		{
			// A domain of its own, whose configuration file has no app settings.
			string config = Path.Combine(Path.GetTempPath(), "Tests.no-settings.config");
			// With this file ConfigurationManager.AppSettings in the new domain has no
			// OTWT_DBConnStr entry.
			File.WriteAllText(config, "<configuration />");
			AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
			AppDomain domain = AppDomain.CreateDomain("no-settings", null, setup);
			try
			{
				// Opener derives from MarshalByRefObject, so this returns a proxy and Open runs
				// inside the new domain, under its configuration file.
				Opener opener = (Opener)domain.CreateInstanceAndUnwrap(typeof(Opener).Assembly.FullName, typeof(Opener).FullName);
				Assert.Equal("System.InvalidOperationException: The ConnectionString property has not been initialized.", opener.Open());
			}
			finally
			{
				// Unloading in finally removes the domain even when the assertion fails.
				AppDomain.Unload(domain);
			}
		}

		public class Opener : MarshalByRefObject
		{
			public string Open()
			{
				// Every exception becomes one string of full type name and message, which the test
				// compares whole.
				try { new clsDatabase().OpenConnection(); return "opened"; }
				catch (Exception e) { return e.GetType().FullName + ": " + e.Message; }
			}
		}
	}
}
