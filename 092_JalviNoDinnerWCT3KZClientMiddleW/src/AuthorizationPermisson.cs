/*
 * Carries the credentials for token requests: uid and pwd go in the form, permission in Basic
 * auth.
 */
namespace JalviNo.Dinner.WCT3.KZClientMiddleWare
{
    public class AuthorizationPermisson
    {
        public string uid
        {
            get;set;
        }
        public string pwd
        {
            get;set;
        }
        public string permission
        {
            get;set;
        }
    }
}
