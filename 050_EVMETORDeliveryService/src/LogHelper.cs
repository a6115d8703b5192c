/*
 * Routes log output to one of five named log4net loggers, chosen by a category string. The loggers
 * are fetched by name once, when the class is first used. Info and Error each switch on the
 * category key and forward a message or exception to the matching logger. Keys match exactly and
 * case-sensitively.
 */
using log4net;
using System;

namespace EVMETOR.DeliveryService
{
    public class LogHelper
    {
        /// <summary>
        /// Each logger is looked up by name, so where its output goes depends on the log4net
        /// configuration for that name.
        /// </summary>
        private static ILog _mtlog = log4net.LogManager.GetLogger("MtLoger");
        private static ILog _elmlog = log4net.LogManager.GetLogger("ELmLoger");
        private static ILog _bdlog = log4net.LogManager.GetLogger("BDLoger");
        private static ILog _commonlog = log4net.LogManager.GetLogger("CommonLoger");
        private static ILog _dishlog = log4net.LogManager.GetLogger("DishBindLoger");

        /// <summary>
        /// The category keys that Info and Error route on.
        /// </summary>
        public static class Category
        {
            /// <summary>
            /// These constants are the exact literals the switches compare against, so callers
            /// should pass Category.Comon rather than typing the spelling by hand.
            /// </summary>
            public const string MT = "MT";
            public const string ELM = "ELM";
            public const string BD = "BD";
            public const string Comon = "Comon";
            public const string Dish = "Dish";
        }

        public static void Info(string message, string type)
        {
            switch (type)
            {
                case "MT":
                    _mtlog.Info(message);
                    break;
                case "ELM":
                    _elmlog.Info(message);
                    break;
                case "BD":
                    _bdlog.Info(message);
                    break;
                case "Comon":
                    _commonlog.Info(message);
                    break;

                // "Dish" routes to the dish-binding logger for both Info and Error.
                case "Dish":
                    _dishlog.Info(message);
                    break;
                // An unknown or null type lands here, and the message is discarded without any
                // error.
                default:
                    break;

            }
        }

        /// <summary>
        /// The exception object itself is passed to log4net, which renders it; no separate message
        /// text is logged.
        /// </summary>
        public static void Error(System.Exception message, string type)
        {
            switch (type)
            {
                case "MT":
                    _mtlog.Error(message);
                    break;
                case "ELM":
                    _elmlog.Error(message);
                    break;
                case "BD":
                    _bdlog.Error(message);
                    break;
                case "Comon":
                    _commonlog.Error(message);
                    break;
                case "Dish":
                    _dishlog.Error(message);
                    break;
                default:
                    break;

            }
        }
    }
}
