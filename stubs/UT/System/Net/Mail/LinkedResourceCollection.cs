/*
 * Stands in for the UT mail plug-in's missing LinkedResourceCollection: a replacement list of the
 * linked resources an AlternateView owns.
 */
using System.Collections.ObjectModel;

namespace UT.System.Net.Mail
{
	public class LinkedResourceCollection : Collection<LinkedResource>
	{
	}
}
