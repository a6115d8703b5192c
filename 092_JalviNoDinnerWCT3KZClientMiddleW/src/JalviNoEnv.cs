/*
 * Holds the service base address that Utils uses for its HTTP clients.
 */
using System;

namespace JalviNo.Dinner.WCT3.KZClientMiddleWare
{
    public class JalviNoEnv
    {
        static JalviNoEnv()
        {
            Wct_Url = "";
        }

        public static String Wct_Url
        {
            get;
            set;
        }
    }
}
