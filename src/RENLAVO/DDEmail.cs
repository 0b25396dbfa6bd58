/*
 * Passes a message to UT.Mail.Compose, addressed to the given address, with the content as its
 * body and a subject ending in the current time formatted as yyMMddHHmmss; the message is disposed
 * when Compose returns.
 */
using UnityEngine;

namespace RENLAVO
{
	public class DDEmail
	{
		public static void SendEmailText(string to, string content){
			using (var email = new UT.MailMessage().AddTo(to).SetSubject("Support request from user #" + DDDateTool.ToString(DDDateTool.Now, "yyMMddHHmmss")).SetBody(content)) {
				UT.Mail.Compose(email, "Choose an app to send email to "+_DDUploadInfo.GetAppName()+" Support Team");
			}
		}
	}
}
