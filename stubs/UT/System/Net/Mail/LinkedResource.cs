/*
 * Stands in for the UT mail plug-in's missing LinkedResource: a replacement holding one resource
 * of an AlternateView (a file), kept by AttachmentBase.
 */
namespace UT.System.Net.Mail
{
	public class LinkedResource : AttachmentBase
	{
		public LinkedResource(string fileName) : base(fileName)
		{
		}
	}
}
