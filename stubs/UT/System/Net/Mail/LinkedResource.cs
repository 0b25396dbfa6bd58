/*
 * Stands in for the UT mail plug-in's missing LinkedResource: a replacement holding one resource
 * of an AlternateView (a file or a stream), kept by AttachmentBase.
 */
using System.IO;

namespace UT.System.Net.Mail
{
	public class LinkedResource : AttachmentBase
	{
		public LinkedResource(string fileName) : base(fileName)
		{
		}

		public LinkedResource(Stream contentStream) : base(contentStream)
		{
		}
	}
}
