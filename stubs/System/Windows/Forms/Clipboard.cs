// Stand-in for the one call of System.Windows.Forms that DDAssert makes (Clipboard.SetText), which
// .NET on Linux does not have: nothing reads the text back, so it is dropped.
namespace System.Windows.Forms
{
	public static class Clipboard
	{
		public static void SetText(string text) { }
	}
}
