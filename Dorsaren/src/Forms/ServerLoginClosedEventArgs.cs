/*
 * Event data recording how a server login dialog closed, either ok or close. The status is fixed
 * at construction and is read-only afterward.
 */
using System;
using System.Windows.Forms;
using log4net;
using Dorsaren.Domain;
using Dorsaren.Domain.Config;

namespace Dorsaren.Forms
{
	public class ServerLoginClosedEventArgs : System.EventArgs
	{
		public enum LoginCompletionStatus
		{
			ok,
			close
		}

		private readonly LoginCompletionStatus status;

		public ServerLoginClosedEventArgs(LoginCompletionStatus status)
		{
			this.status = status;
		}

		public LoginCompletionStatus Status
		{
			get{ return status; }
		}
	}
}
