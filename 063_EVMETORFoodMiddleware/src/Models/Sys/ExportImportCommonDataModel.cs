/*
 * Serializable data holder whose constructor sets Chain and Flag to the string "0", while TableId,
 * TableName and Memo stay null until assigned.
 */
namespace EVMETOR.Food.Middleware.Models.Sys {
    [System.Serializable]
    public class ExportImportCommonDataModel {
        public ExportImportCommonDataModel() {

             Chain = "0";
             Flag = "0";
        }

        public string TableId { get; set; }
        public string TableName { get; set; }
        public string Chain { get; set; }
        public string Flag { get; set; }
        public string Memo { get; set; }
    }
}
