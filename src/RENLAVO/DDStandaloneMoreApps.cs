/*
 * More-apps backend for the editor that shows a message box instead of opening a page.
 */
namespace RENLAVO
{
    public class DDStandaloneMoreApps:IDDMoreApps
    {
        public DDStandaloneMoreApps()
        {
        }

        public void Open()
        {
            DDMsg.msgBox("你点击了MoreApps");
        }
    }

}
