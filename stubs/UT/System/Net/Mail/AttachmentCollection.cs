/*
 * Stands in for the UT mail plug-in's missing AttachmentCollection: a replacement list of the
 * attachments of a MailMessage.
 */
using System.Collections.ObjectModel;

namespace UT.System.Net.Mail
{
	public class AttachmentCollection : Collection<Attachment>
	{
	}
}
