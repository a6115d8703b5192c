/*
 * Provides a string extension that removes every character other than ASCII letters, digits and
 * hyphens.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows;
using System.Xml.Serialization;
using Microsoft.Win32;
using NPOI.HSSF.UserModel;
using NPOI.SS.Formula;
using NPOI.SS.Formula.Eval;
using NPOI.SS.Formula.Functions;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using EVMETOR.Core;
using EVMETOR.Core.Data;
using EVMETOR.Toolkit;

namespace EVMETOR.DataImport
{
    public static class Extensions
    {
        /// <summary>
        /// 过滤特殊字符方法一
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string RemoveSpecialCharacter(this string text)
        {
            // The pattern is built on each call, and non-ASCII letters such as Chinese characters
            // are removed too.
            Regex rgx = new Regex(@"[^a-zA-Z0-9\-]");
            // Example: "AB-12 #3" becomes "AB-123", and a null text makes Regex.Replace throw.
            string str = rgx.Replace(text, "");
            return str;
        }
    }
}
