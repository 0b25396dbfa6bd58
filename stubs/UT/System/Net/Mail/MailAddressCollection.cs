/*
 * Stands in for the UT mail plug-in's missing MailAddressCollection: a replacement list of the
 * addresses in the To, CC or Bcc of a MailMessage.
 */
using System.Collections.ObjectModel;

namespace UT.System.Net.Mail
{
	public class MailAddressCollection : Collection<MailAddress>
	{
	}
}
