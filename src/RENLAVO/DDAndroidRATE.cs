/*
 * Starts rating by calling the Rate method on the native singleton.
 */
using UnityEngine;

namespace RENLAVO
{
    class DDAndroidRATE:IDDRATE
    {
        public DDAndroidRATE()
        {
        }

        public void Rate()
        {
            DDAndroidClass.GetInstance().Call("Rate");
        }

    }

}
