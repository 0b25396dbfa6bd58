/*
 * Rating backend that shows a message box instead of a rating prompt.
 */
using UnityEngine;

namespace RENLAVO
{
    class DDEmptyRATE:IDDRATE
    {
        public void Rate()
        {
            DDMsg.msgBox("你点击了 Rate 评星");
        }

    }
}
