/*
 * Rating backend for the editor that shows a message box instead of a rating prompt.
 */
namespace RENLAVO
{
    class DDStandaloneRATE:IDDRATE
    {
        public DDStandaloneRATE()
        {
        }

        public void Rate()
        {
            DDMsg.msgBox("这是评星功能");
        }
    }

}
