/*
 * Hooks for application and session events, all of them empty, so the only work done here is the
 * constructor building a component container.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;

namespace WebApplication3
{
	public class Global : System.Web.HttpApplication
	{
		/// <summary>
		/// Created by InitializeComponent in the constructor; nothing in this class adds to it or
		/// disposes it.
		/// </summary>
		private System.ComponentModel.IContainer components;
 
		public Global()
		{
			InitializeComponent();
		}	
		
		public void Application_Start(Object sender, EventArgs e)
		{

		}
 
		public void Session_Start(Object sender, EventArgs e)
		{

		}

		public void Application_BeginRequest(Object sender, EventArgs e)
		{

		}

		public void Application_AuthenticateRequest(Object sender, EventArgs e)
		{

		}

		public void Application_Error(Object sender, EventArgs e)
		{

		}

		public void Session_End(Object sender, EventArgs e)
		{

		}

		public void Application_End(Object sender, EventArgs e)
		{

		}
			
		#region Web Form Designer generated code
		[System.Diagnostics.DebuggerStepThrough]
		private void InitializeComponent()
		{    
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
