/*
 * Init first calls SetupDatabase. It then sets the API and auth addresses on
 * KBApplictionInitialization and KBOrderConfig's IsTest flag according to isTest, and registers
 * the executing assembly. It calls StartSocketServices only if CheckUserBaseData returns true, so
 * the tables are set up before any socket service starts.
 */
using JalviNo.Dinner.KB.Client;
using System;
using System.Reflection;

namespace EVMETOR.KBOrderServices
{
    public delegate void VoidMethod();

    public class StartupKBOrderServiceJob
    {
        public static void Init(string isTest)
        {
            SetupDatabaseService.SetupDatabase();


            // Trim and ToUpper make the match ignore surrounding spaces and case, so " false "
            // takes this branch; a null isTest throws here, after the database setup has already
            // run.
            if (isTest.Trim().ToUpper().Equals("FALSE"))
            {
                KBApplictionInitialization.ApiUrl = "http://cy.orders.example/kb";
                KBApplictionInitialization.AuthUrl = "http://cy.orders.example/kb/AliAuth#/";
                KBOrderConfig.Current.IsTest = true;
            }
            else
            {
                KBApplictionInitialization.ApiUrl = "http://kb.orders-cloud.example";                   
                KBApplictionInitialization.AuthUrl = "http://kb.orders-cloud.example/AliAuth#/";
                KBOrderConfig.Current.IsTest = false;
            }
            KBApplictionInitialization.SetServiceAssembly(Assembly.GetExecutingAssembly());


            if (KBApplictionInitialization.CheckUserBaseData())
            {
                KBApplictionInitialization.StartSocketServices();
            }
        }
    }
}
