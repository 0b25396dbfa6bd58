/*
 * Stands in for the UT mail plug-in's missing MailAddress: a replacement that parses and checks
 * the address with .NET's System.Net.Mail.MailAddress (which throws FormatException when it is
 * not valid) and keeps that object to hand on when sending.
 */
namespace UT.System.Net.Mail
{
	public class MailAddress
	{
		private readonly global::System.Net.Mail.MailAddress address;

		public MailAddress(string address)
		{
			this.address = new global::System.Net.Mail.MailAddress(address);
		}

		/// <summary>
		/// The bare address, e.g. "a@b.c" for "Name <a@b.c>".
		/// </summary>
		public string Address
		{
			get
			{
				return address.Address;
			}
		}

		internal global::System.Net.Mail.MailAddress ToNet()
		{
			return address;
		}
	}
}
