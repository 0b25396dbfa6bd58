/*
 * Compose forwards to the Android composer. The Send overloads fill in the account (the sender
 * address) and the port, then one overload sends asynchronously over SMTP. That overload works on
 * a new message with From set to the sender, and disposes it and the client when the send
 * completes; errors are logged, not thrown.
 */
using UnityEngine;

using UT.System.Net.Mail;

namespace UT
{
	public class Mail
	{
		public const string Version = "1.0";

		public static void Compose(MailMessage message, string annotation)
		{
			MailImpl.Compose(message, annotation);
		}

		public static void Send(MailMessage message, string host, string senderEmail, string password, bool enableSsl)
		{
			Send(message, host, senderEmail, senderEmail, password, enableSsl);
		}

		public static void Send(MailMessage message, string host, string senderEmail, string account, string password, bool enableSsl)
		{
			// DefaultPort gives 587 with SSL and 25 without.
			Send(message, host, DefaultPort(enableSsl), senderEmail, account, password, enableSsl);
		}

		public static void Send(MailMessage message, string host, int port, string senderEmail, string password, bool enableSsl)
		{
			Send(message, host, port, senderEmail, senderEmail, password, enableSsl);
		}

		public static void Send(MailMessage message, string host, int port, string senderEmail, string account, string password, bool enableSsl)
		{
			if (port == 465)
			{
				Debug.LogWarning("Nonstandard port 465 is often used by SMTP servers to work with deprecated non-STARTTLS SMTPS clients. It's not supported by UTMail. Try using standardized port 587 instead. For more details see https://en.wikipedia.org/wiki/SMTPS");
			}

			try
			{
				SmtpClient client = new SmtpClient(host, port);
				client.UseDefaultCredentials = false;
				client.Credentials = new CCredentialsByHost(account, password);
				client.EnableSsl = enableSsl;
				client.DeliveryMethod = SmtpDeliveryMethod.Network;

				// Builds a new MailMessage from the caller's, so setting From and the later
				// Dispose act on this new object.
				message = new MailMessage(message);
				message.From = new MailAddress(senderEmail);

				client.SendCompleted += delegate (object sender, global::System.ComponentModel.AsyncCompletedEventArgs e)
				{
					if (e.Error != null)
					{
						Debug.LogException(e.Error);
					}

					message.Dispose();
					client.Dispose();
				};

				// Returns at once; send errors arrive in SendCompleted and are only logged, while
				// the catch covers errors before sending starts.
				client.SendAsync(message, null);
			}
			catch (global::System.Exception e)
			{
				Debug.LogException(e);
			}
		}

		public static int DefaultPort(bool enableSsl)
		{
			return enableSsl ? 587 : 25;
		}
	}
}
