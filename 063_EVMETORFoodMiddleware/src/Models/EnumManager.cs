using System;
using EVMETOR.Food.Middleware.Models;
using System.ComponentModel;
// ReSharper disable InconsistentNaming
namespace EVMETOR.Food.Middleware.Models
{
    #region Web程序回送的错误代码

    /// <summary>
    /// Error is 9, not 2, so values are compared by name, not as a sequence.
    /// </summary>
    public enum CommandExecState
    {
        // 执行中
        Running = 0,

        // 执行完成
        Finished = 1,

        // 执行时出错
        Error = 9,
    }

    /// <summary>
    /// 文档类型的名称
    /// </summary>
    [Serializable()]
    public enum MethodNames
    {
        //please append 更高级的类型后面,因为在客户端已经是按照int排序
        OrderMaster = 1,
        /// <summary>
        /// Clients sort by the integer value, so new types go after the largest and existing
        /// numbers must not change.
        /// </summary>
        OrderDetail = 2,
        OrderPayDetail = 3,
        BranchInfo = 4 ,
        InvalidOrder = 5
    }

    #endregion

    /// <summary>
    /// 指令的功能
    /// </summary>
    public enum JalviNoCommandType
    {
        // SQL语句
        SQL = 0,

        // 调试
        Debug = 1,

        // 写日志
        Log = 2,

        // 执行自定义的中继作业
        ExecJob = 3,

        // 将SISS.Food.Middleware工程中继器添加为一个插件模块
        Plugin = 4,

        // 指定的文件
        File = 5,

        //客户自定义的指令
        Customer = 6,

        // 重启中继器，将更改转入生效
        Restart = 99
    }

    /// <summary>
    /// 执行查询的返回值类型
    /// </summary>
    public enum ExecSqlType
    {
        /// <summary>
        /// 不返回数据集，例如delete/update/insert等等
        /// </summary>
        NonQuery = 0,
        /// <summary>
        /// 单一结果查询，SELECT Sum(*) FROM XXX,SELECT Max(ID) FROM XXX等等
        /// </summary>
        SinleQuery = 1,
        /// <summary>
        /// 返回DataSet数据集
        /// </summary>
        DataSet = 2,
    }

    /// <summary>
    /// 表单操作
    /// </summary>
    public enum FormAction
    {
        /// <summary>
        /// Description gives the display text; batchEnable and batchDisable have none, so text
        /// looked up from it is missing for those two.
        /// </summary>
        [Description("添加")]
        add = 0,
        [Description("修改")]
        update = 1,
        [Description("删除")]
        delete = 2,
        [Description("批量删除")]
        batchDelete = 3,
        [Description("启用")]
        enable = 4,
        [Description("停用")]
        disable = 5,
        batchEnable = 6,
        batchDisable = 7,
        /// <summary>
        /// 审核
        /// </summary>
        [Description("审核")]
        audit = 8,
        /// <summary>
        /// 反审核
        /// </summary>
        [Description("反审核")]
        unAudit = 9,
        /// <summary>
        /// 作废
        /// </summary>
        [Description("作废")]
        cancel = 10,
        /// <summary>
        /// 复制
        /// </summary>
        [Description("复制")]
        copy = 11,
        /// <summary>
        /// 处理
        /// </summary>
        [Description("处理")]
        handle = 12,
        /// <summary>
        /// 上架
        /// </summary>
        [Description("上架")]
        OnShelves = 13,
        /// <summary>
        /// 下架
        /// </summary>
        [Description("下架")]
        OffShelves = 14,
        /// <summary>
        /// 快速销售
        /// </summary>
        [Description("快速销售")]
        FastSale =15,
    }
}
