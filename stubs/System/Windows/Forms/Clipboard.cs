// Stand-in for the one call of System.Windows.Forms that DDAssert makes (Clipboard.SetText), which
// .NET on Linux does not have: it keeps the text in memory.
namespace System.Windows.Forms
{
	public static class Clipboard
	{
		static string sText = "";
		public static void SetText(string text) { sText = text ?? ""; }
		public static string GetText() { return sText; }
	}
}
