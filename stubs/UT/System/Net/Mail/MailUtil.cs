/*
 * Stands in for the UT mail plug-in's missing MailUtil: a replacement that turns addresses and
 * attachments into plain strings for the Android composer.
 */
namespace UT.System.Net.Mail
{
	public static class MailUtil
	{
		/// <summary>
		/// The bare addresses in order, e.g. { "a@b.c" }.
		/// </summary>
		public static string[] MailAddressCollectionToStrings(MailAddressCollection addresses)
		{
			string[] result = new string[addresses.Count];
			for (int i = 0; i < result.Length; i++)
				result[i] = addresses[i].Address;
			return result;
		}

		/// <summary>
		/// The file paths the attachments were made from, in order.
		/// </summary>
		public static string[] AttachmentsToFilePaths(AttachmentCollection attachments)
		{
			string[] result = new string[attachments.Count];
			for (int i = 0; i < result.Length; i++)
				result[i] = attachments[i].FileName;
			return result;
		}
	}
}
