/*
 * Authenticates mobile operators and delegates password changes. Every outcome comes back as a
 * ReturnModel with Code 0, and Datas holds either an error or a success response. Login encrypts
 * the submitted password through the MobileHelper.EncryptString delegate and compares the result
 * with a stored value. For operator id 0000 that value is the DCB system_password parameter;
 * otherwise it is the vch_password column of the operator row. On a match it packs the operator
 * name, a timestamp and a greeting into one byte block. ChangePassword sends its fields as JSON to
 * the MobileHelper.ChangePassword delegate and treats an empty reply as success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVMETOR.Mobile.Common.Services;
using EVMETOR.Mobile.Common.ServiceModel;
using EVMETOR.Core.Data;
using System.Data.Common;
using System.Data;
using EVMETOR.Middleware;
using System.Web;
using System.Windows.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace EVMETOR.Mobile.Common.Business
{
    /// <summary>
    /// 操作员业务类
    /// </summary>
    [ProductFlag(ProductCodes.isshsk9)]
    public class OperatorService : ServiceBase, IOperatorService
    {
        /// <summary>
        /// Created once per service instance by the constructor and used for every query Login
        /// runs.
        /// </summary>
        private IDatabaseHelper _dbHelper;

        public OperatorService()
        {
            _dbHelper = DataProviderFactory.CreateDataProvider();
        }

        /// <summary>
        /// Validates input, checks the credentials and on success returns one DataModel with Index
        /// 1. Exceptions raised inside the try block become error responses that carry the
        /// exception message.
        /// </summary>
        public ReturnModel Login(OperatorModel model)
        {
            // Without the encryption delegate no stored password can be matched, so login fails
            // before any other check.
            if (MobileHelper.EncryptString == null)
            {
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("密码解析错误")
                };
            }
            string operName = string.Empty;
            JObject jObject = new JObject();
            jObject.Add("Password", JToken.FromObject(model.Password));
            // The password is wrapped in a JSON object under the key Password before it is
            // encrypted. Stored values are compared against this encrypted form, and this step
            // runs before the empty-password check below.
            string pwd = MobileHelper.EncryptString(jObject);

            if (string.IsNullOrEmpty(model.OperId))
            {
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("登录账号不能为空")
                };
            }
            if (string.IsNullOrEmpty(model.Password))
            {
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("登录密码不能为空")
                };
            }

            try
            {

                #region
                // Id 0000 is the built-in administrator. Its password comes from the system
                // parameter table rather than the operator table, and its display name is fixed.
                if (model.OperId.Equals("0000"))
                {
                    object obj = _dbHelper.ExecuteQueryAsSingle("SELECT vch_value FROM selrofen_sys_parameter WHERE vch_parameter = 'system_password' and vch_type = 'DCB'", CommandType.Text);
                    if (obj == null)
                    {
                        return new ReturnModel()
                        {
                            Code = 0,
                            Datas = GetErrorResponse("请设置点菜宝管理员密码")
                        };
                    }
                    // Equals on the object returned by the query matches only when that object
                    // equals the encrypted string pwd.
                    if (!obj.Equals(pwd))
                    {
                        return new ReturnModel()
                        {
                            Code = 0,
                            Datas = GetErrorResponse("密码不正确，请重新输入")
                        };
                    }
                    operName = "超级管理员";
                }
                else
                {
                    // Single quotes in the id are doubled so the id stays inside the quoted SQL
                    // literal. Only the first returned row is used.
                    DataTable dt = _dbHelper.ExecuteQueryAsDataTable(string.Format("select vch_operator,vch_password from selrofen_sys_operator where vch_operId = '{0}'", model.OperId.Replace("'", "''")), CommandType.Text);
                    if (dt != null && dt.Rows.Count > 0)
                    {
                        if (!dt.Rows[0]["vch_password"].ToString().Equals(pwd))
                        {
                            return new ReturnModel()
                            {
                                Code = 0,
                                Datas = GetErrorResponse("密码不正确，请重新输入")
                            };
                        }
                        operName = dt.Rows[0]["vch_operator"].ToString();
                    }
                    else
                    {
                        return new ReturnModel()
                        {
                            Code = 0,
                            Datas = GetErrorResponse("操作员不存在，请重新输入")
                        };
                    }
                }

                List<DataModel> datas = new List<DataModel>();
                List<byte> bytes = new List<byte>();
                bytes = new List<byte>();
                // The block holds three parts in this order. First the operator name with length
                // 8, then the current time as yyMMddHHmmss (twelve characters) with length 12,
                // then the name followed by a greeting with length 200.
                bytes.AddRange(StringToByteArray(operName, 8));
                bytes.AddRange(StringToByteArray(DateTime.Now.ToString("yyMMddHHmmss"), 12));
                bytes.AddRange(StringToByteArray(string.Concat(operName, "欢迎您！\n祝你工作愉快！"), 200));
                datas.Add(new DataModel
                {
                    Index = 1,
                    Data = bytes.ToArray(),
                    Length = bytes.Count
                });
                // Code is 0 here just as on failure, so the outcome can only be told apart through
                // Datas.
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetSuccessResponse(datas)
                };
                #endregion


            }
            catch (Exception ex)
            {
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse(ex.Message)
                };
            }
        }

        public ReturnModel ChangePassword(OperChangePasswordModel model)
        {
            // Unlike Login, a missing delegate throws here instead of returning an error response.
            if (MobileHelper.ChangePassword == null)
            {
                throw new InvalidOperationException("修改密码功能没有实现");
            }

            // The 0000 administrator, whose password Login reads from the system parameter table,
            // cannot change it through this method.
            if (model.OperId == "0000")
            {
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("system账号的密码不能修改")
                };
            }
            if (string.IsNullOrEmpty(model.OldPassword))
            {
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("原密码不能为空")
                };
            }
            if (string.IsNullOrEmpty(model.NewPassword))
            {
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse("新密码不能为空")
                };
            }
            JObject jObject = new JObject();
            jObject.Add("OperId", JToken.FromObject(model.OperId));
            jObject.Add("OldPassword", JToken.FromObject(model.OldPassword));
            jObject.Add("NewPassword", JToken.FromObject(model.NewPassword));
            // A null or empty reply from the delegate means success. Any other text is passed on
            // unchanged as the error message.
            string rev = MobileHelper.ChangePassword(jObject);
            if (!string.IsNullOrEmpty(rev))
            {
                return new ReturnModel()
                {
                    Code = 0,
                    Datas = GetErrorResponse(rev)
                };
            }
            return new ReturnModel()
            {
                Code = 0,
                Datas = GetSuccessResponse("修改密码成功")
            };
        }
    }


}
