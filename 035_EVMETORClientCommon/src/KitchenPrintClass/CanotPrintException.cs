/*
 * Exception type signalling that printing cannot be carried out, built on ApplicationException
 * with three constructor forms.
 */
using System;

namespace EVMETOR.Client.Common.KitchenPrintClass
{
    public class CanotPrintException : ApplicationException   //CanotPrintException 不能执行打印异常 
    {
        /// <summary>
        /// Without arguments, the message is a fixed Chinese text saying printing cannot be done.
        /// </summary>
        public CanotPrintException() 
            : base("不能执行打印")
        {
        }

        public CanotPrintException(string message)
            : base(message)
        {
        }

        public CanotPrintException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
