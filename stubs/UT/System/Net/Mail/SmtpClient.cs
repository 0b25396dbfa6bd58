/*
 * Stands in for the UT mail plug-in's missing SmtpClient: a replacement that hands on to .NET's
 * System.Net.Mail.SmtpClient. SendAsync converts the message into a System.Net.Mail.MailMessage
 * and sends it; SendCompleted fires with this client as sender and .NET's result (the real error,
 * or none on success), after which the converted message is disposed.
 */
using System;
using System.ComponentModel;
using System.Net;

namespace UT.System.Net.Mail
{
	public class SmtpClient : IDisposable
	{
		private readonly global::System.Net.Mail.SmtpClient client;
		private SmtpDeliveryMethod deliveryMethod = SmtpDeliveryMethod.Network;
		// The converted message of the send in progress; .NET allows one at a time.
		private global::System.Net.Mail.MailMessage pending;

		public event AsyncCompletedEventHandler SendCompleted;

		public SmtpClient(string host, int port)
		{
			client = new global::System.Net.Mail.SmtpClient(host, port);
			client.SendCompleted += OnSendCompleted;
		}

		public bool UseDefaultCredentials
		{
			get
			{
				return client.UseDefaultCredentials;
			}
			set
			{
				client.UseDefaultCredentials = value;
			}
		}

		public ICredentialsByHost Credentials
		{
			get
			{
				return client.Credentials;
			}
			set
			{
				client.Credentials = value;
			}
		}

		public bool EnableSsl
		{
			get
			{
				return client.EnableSsl;
			}
			set
			{
				client.EnableSsl = value;
			}
		}

		public SmtpDeliveryMethod DeliveryMethod
		{
			get
			{
				return deliveryMethod;
			}
			set
			{
				deliveryMethod = value;
				client.DeliveryMethod = global::System.Net.Mail.SmtpDeliveryMethod.Network;
			}
		}

		/// <summary>
		/// Returns at once. Errors in the message or the client settings are thrown here; errors
		/// while sending arrive in SendCompleted.
		/// </summary>
		public void SendAsync(MailMessage message, object userToken)
		{
			if (message == null)
			{
				throw new ArgumentNullException("message");
			}

			global::System.Net.Mail.MailMessage converted = Convert(message);
			try
			{
				pending = converted;
				client.SendAsync(converted, userToken);
			}
			catch
			{
				pending = null;
				converted.Dispose();
				throw;
			}
		}

		public void Dispose()
		{
			client.Dispose();
		}

		private void OnSendCompleted(object sender, AsyncCompletedEventArgs e)
		{
			global::System.Net.Mail.MailMessage sent = pending;
			pending = null;

			try
			{
				AsyncCompletedEventHandler handler = SendCompleted;
				if (handler != null)
				{
					handler(this, e);
				}
			}
			finally
			{
				// Closes the files .NET opened for the attachments.
				if (sent != null)
				{
					sent.Dispose();
				}
			}
		}

		private static global::System.Net.Mail.MailMessage Convert(MailMessage message)
		{
			global::System.Net.Mail.MailMessage result = new global::System.Net.Mail.MailMessage();
			try
			{
				if (message.From != null)
				{
					result.From = message.From.ToNet();
				}

				foreach (MailAddress a in message.To)
					result.To.Add(a.ToNet());
				foreach (MailAddress a in message.CC)
					result.CC.Add(a.ToNet());
				foreach (MailAddress a in message.Bcc)
					result.Bcc.Add(a.ToNet());

				result.Subject = message.Subject;
				result.Body = message.Body;
				result.IsBodyHtml = message.IsBodyHtml;

				foreach (Attachment a in message.Attachments)
				{
					global::System.Net.Mail.Attachment attachment = a.ContentType != null ?
						new global::System.Net.Mail.Attachment(a.FileName, a.ContentType) :
						new global::System.Net.Mail.Attachment(a.FileName);
					// .NET refuses Unknown here; leaving it unset lets .NET choose.
					if (a.TransferEncoding != global::System.Net.Mime.TransferEncoding.Unknown)
					{
						attachment.TransferEncoding = a.TransferEncoding;
					}
					result.Attachments.Add(attachment);
				}
			}
			catch
			{
				result.Dispose();
				throw;
			}

			return result;
		}
	}
}
