namespace EVMETOR.FOOD.Client.FormBase
{
    /// <summary>
    /// Which column set a list grid takes (FrmSheetList's call to SetDataGridViewColumns):
    /// the value is the operator's column table id.
    /// </summary>
    public enum DataGridViewDataSetType
    {
        CustomDataSourceSet = 1,
        /// <summary>The purchase-price lists (RightPower.PurPrice): the same column table.</summary>
        PurPrice = CustomDataSourceSet
    }
}
