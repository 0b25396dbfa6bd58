/*
 * Hands a MailMessage to an Android Java class that opens a mail composer, turning addresses into
 * strings and attachments into file paths; Java-side exceptions are logged, not thrown.
 */
using UnityEngine;

using UT.System.Net.Mail;

namespace UT
{
	public class MailImpl
	{
		public static void Compose(MailMessage message, string annotation)
		{
			try
			{
				using (AndroidJavaClass cls = new AndroidJavaClass("universal.tools.mail.Manager"))
				{
					cls.CallStatic("compose",
						annotation,
						MailUtil.MailAddressCollectionToStrings(message.To),
						MailUtil.MailAddressCollectionToStrings(message.CC),
						MailUtil.MailAddressCollectionToStrings(message.Bcc),
						message.Subject,
						message.Body,
						message.IsBodyHtml,
						MailUtil.AttachmentsToFilePaths(message.Attachments));
				}
			}
			catch (AndroidJavaException e)
			{
				Debug.LogException(e);
			}
		}
	}
}
