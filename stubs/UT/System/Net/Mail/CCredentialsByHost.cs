/*
 * Stands in for the UT mail plug-in's missing CCredentialsByHost: a replacement that gives .NET's
 * System.Net.Mail.SmtpClient the same account and password for any host, port and
 * authentication type.
 */
using System.Net;

namespace UT.System.Net.Mail
{
	public class CCredentialsByHost : ICredentialsByHost
	{
		private readonly NetworkCredential credential;

		public CCredentialsByHost(string account, string password)
		{
			credential = new NetworkCredential(account, password);
		}

		public NetworkCredential GetCredential(string host, int port, string authenticationType)
		{
			return credential;
		}
	}
}
