/*
 * Shows alert dialogs through Alert. msgBox logs the text through DDLog.Log1 and shows one OK
 * button. confirmBox shows two buttons and reports the choice to the caller's callback, true for
 * the positive button and false for the negative one.
 */
using System;
using ZendaTra;

namespace RENLAVO
{
    public static class DDMsg
    {
        public static void msgBox(string message)
        {
            // The one-argument form fixes the title to INFO and logs with the same prefix.
            RENLAVO.DDLog.Log1("INFO, " + message);
            new Alert("INFO", message)
                .SetPositiveButton("OK", null)
                .Show();
        }

        public static void msgBox(string message,string title)
        {
            RENLAVO.DDLog.Log1(title+message);

            new Alert(title, message)
                .SetPositiveButton("OK", null)
                .Show();
        }

	    public static void confirmBox(string message, string title, Action<bool> callback, string positiveButton="YES",string negativeButton="NO")
	    {
		    Alert alert = new Alert(title, message);
		    alert.SetPositiveButton(positiveButton, () =>
		    {
			    callback(true);
		    });
		    alert.SetNegativeButton(negativeButton, () =>
		    {
			    callback(false);
		    });
		    alert.Show();
	    }

    }
}
