/*
 * Stands in for the UT mail plug-in's missing fluent message class: a replacement that adds
 * chaining helpers on top of UT.System.Net.Mail.MailMessage, whose sending hands on to .NET's
 * System.Net.Mail. Inside namespace UT this class is what the name MailMessage means, so Mail.cs
 * also uses its copy constructor.
 */
namespace UT
{
	public class MailMessage : global::UT.System.Net.Mail.MailMessage
	{
		public MailMessage()
		{
		}

		public MailMessage(global::UT.System.Net.Mail.MailMessage message) : base(message)
		{
		}

		public MailMessage AddTo(string address)
		{
			To.Add(new global::UT.System.Net.Mail.MailAddress(address));
			return this;
		}

		public MailMessage SetSubject(string subject)
		{
			Subject = subject;
			return this;
		}

		public MailMessage SetBody(string body)
		{
			Body = body;
			return this;
		}
	}
}
