namespace EVMETOR.Food.Middleware.Entities.Pur
{
    using System;
    using EVMETOR.Core.Data;

    /// <summary>
    /// Head-office copy of a voucher header with the same fields as VoucherMasterPro under
    /// different names: Auditing holds the auditor and Audit holds the audit date.
    /// </summary>
    [Serializable]
    public class HqVoucherMaster : BaseEntity
    {
        /// <summary>
        /// Brno is a separate member from Branchno below.
        /// </summary>
        public virtual string Brno { get; set; }

        //单据编号  备注:CH110905001 CH==入库CK==出库  院区＋出入库标志＋年＋月＋日＋序号
        public virtual string Voucherno { get; set; }

        //出库仓库号  备注:在采购入库里面为收货仓库(0134:内网收货仓库_菜单申领出入库)
        public virtual string Deptno { get; set; }

        //收货仓库号  备注:只有在调拨里才有,在出库里面为出库仓库号
        public virtual string Deptno2 { get; set; }

        //供应商编号  备注:采购和采退中为供应商编号 B0001
        public virtual string Providerno { get; set; }

        //经办人		备注:除经办人以外还需要配送负责人    旧字段
        public virtual string Principal { get; set; }

        //入库单据编号  备注:采退中对应采购入库的单号                                                                      
        public virtual string Stockno { get; set; }

        //单据状态      备注:1:已保存  2:已完成(已过账)  3已作废
        public virtual string State { get; set; }

        //审核人

        //备注:入库      入库保存1  审核2
        //		出库      保存1                       审核2
        //
        //		采购		保存1                      审核2
        //		采退		保存1                      审核2
        //		调拨		保存1                      审核2				
        //
        //		盘点		保存--------------未过账1  已过账2
        //
        //		报损		保存1						过账2
        //		报溢		保存1						过账2					
        public virtual string Auditing { get; set; }

        //审核日期													
        public virtual DateTime? Audit { get; set; }

        //单据类型  备注:
        //		1:采购  2:采退  3:出库  4:调拨 5:库存调整				
        public virtual string Type { get; set; }

        //结算标记  备注:系统采购入库或采退时，由系统工资供方查询返回  还未启用（可为空）  旧字段
        public virtual string Balanceno { get; set; }

        //返利金额  备注:系统采购入库或采退时，由系统工资供方查询返回（可为空）！！还未启用 旧字段
        public virtual decimal? LessAmt { get; set; }

        //操作员
        public virtual string OperID { get; set; }

        //操作日期
        public virtual DateTime? Operdate { get; set; }

        //备注
        public virtual string Memo { get; set; }

        //传专卖标志  备注:1:未传送/2传送 入出库传输判断
        public virtual string Fetchflag { get; set; }

        //上传标记  备注:1:未上传，2已上传 与中心接口来判断存储的内容
        public virtual string Upflag { get; set; }



        //供方结算标记  备注:０：未结算 １：已结算
        public virtual string Payflag { get; set; }

        //月份  备注:与采购付款供方查询调用月份为一致的字段
        public virtual DateTime? Month { get; set; }

        //院区
        public virtual string Branchno { get; set; }

        //票据金额  备注:交直接插入
        public virtual decimal? Sheetamt { get; set; }

        //经办人		备注:同Principal
        public virtual string Stocker { get; set; }

        //理由	 备注:报损理由：01自然破损；02员工试菜；03顾客损耗；04废料损耗；05多领丢弃；06运输损坏；07错领报废；08发错顾客；09过保质期报损；10变质报损；11其它；  报溢理由：12少领上交：13已用未领:14尚有库存：15菜量超份；16称量超标；17经销盈库；18市场变化；19时间差异；20其它
        public virtual string Memo1 { get; set; }

        /// <summary>
        /// 0 药品采购入库    2 卫材采购入库
        /// </summary>
        public virtual int IncomeStockType { get; set; }
    }
}
