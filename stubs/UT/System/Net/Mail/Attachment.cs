/*
 * Stands in for the UT mail plug-in's missing Attachment: a replacement for a file attached to a
 * mail. The composer gets its path; SmtpClient hands the file on to .NET's System.Net.Mail.
 */
namespace UT.System.Net.Mail
{
	public class Attachment : AttachmentBase
	{
		public Attachment(string fileName) : base(fileName)
		{
		}
	}
}
