/*
 * More-apps backend that shows a message box instead of opening a page.
 */
using UnityEngine;

namespace RENLAVO
{
    class DDEmptyMoreApps:IDDMoreApps
    {
        public void Open()
        {
            DDMsg.msgBox("你点击了MoreApps");
        }
    }

}
