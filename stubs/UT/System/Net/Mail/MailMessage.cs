/*
 * Stands in for the UT mail plug-in's missing MailMessage: a replacement holding the sender,
 * recipients, subject, body and attachments of a mail; SmtpClient hands it on to .NET's
 * System.Net.Mail. The copy constructor makes new lists holding the same addresses and
 * attachments, so the copy can get its own From.
 */
using System;

namespace UT.System.Net.Mail
{
	public class MailMessage : IDisposable
	{
		private readonly MailAddressCollection to = new MailAddressCollection();
		private readonly MailAddressCollection cc = new MailAddressCollection();
		private readonly MailAddressCollection bcc = new MailAddressCollection();
		private readonly AttachmentCollection attachments = new AttachmentCollection();
		private MailAddress from;
		private string subject;
		private string body;
		private bool isBodyHtml;

		public MailMessage()
		{
		}

		public MailMessage(MailMessage message)
		{
			if (message == null)
			{
				throw new ArgumentNullException("message");
			}

			from = message.from;
			subject = message.subject;
			body = message.body;
			isBodyHtml = message.isBodyHtml;

			foreach (MailAddress a in message.to)
				to.Add(a);
			foreach (MailAddress a in message.cc)
				cc.Add(a);
			foreach (MailAddress a in message.bcc)
				bcc.Add(a);
			foreach (Attachment a in message.attachments)
				attachments.Add(a);
		}

		public MailAddress From
		{
			get
			{
				return from;
			}
			set
			{
				from = value;
			}
		}

		public MailAddressCollection To
		{
			get
			{
				return to;
			}
		}

		public MailAddressCollection CC
		{
			get
			{
				return cc;
			}
		}

		public MailAddressCollection Bcc
		{
			get
			{
				return bcc;
			}
		}

		public string Subject
		{
			get
			{
				return subject;
			}
			set
			{
				subject = value;
			}
		}

		public string Body
		{
			get
			{
				return body;
			}
			set
			{
				body = value;
			}
		}

		public bool IsBodyHtml
		{
			get
			{
				return isBodyHtml;
			}
			set
			{
				isBodyHtml = value;
			}
		}

		public AttachmentCollection Attachments
		{
			get
			{
				return attachments;
			}
		}

		/// <summary>
		/// Releases the attachments. File attachments hold nothing open, so a copy sharing them
		/// may be disposed first.
		/// </summary>
		public void Dispose()
		{
			foreach (Attachment a in attachments)
				a.Dispose();
		}
	}
}
