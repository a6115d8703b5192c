namespace EVMETOR.Food.Middleware.Models
{
    /// <summary>
    /// 批量增加ERP员工时一名员工的资料(IEmpService.SaveOAEmpInfo的参数;契约中未读取其成员)
    /// </summary>
    public class EmpOADataParamModel
    {
    }
}
