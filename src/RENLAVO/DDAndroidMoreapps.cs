/*
 * Opens the more-apps page by calling OpenMoreApps on the native singleton.
 */
using UnityEngine;

namespace RENLAVO
{
    class DDAndroidMoreapps:IDDMoreApps
    {
        public DDAndroidMoreapps()
        {
        }

        public void Open()
        {
            DDAndroidClass.GetInstance().Call("OpenMoreApps");
        }

    }

}
