/*
 * Stands in for the UT mail plug-in's missing SmtpDeliveryMethod: a replacement naming how
 * SmtpClient delivers; Network means over SMTP through .NET's System.Net.Mail.SmtpClient.
 */
namespace UT.System.Net.Mail
{
	public enum SmtpDeliveryMethod
	{
		Network = 0
	}
}
