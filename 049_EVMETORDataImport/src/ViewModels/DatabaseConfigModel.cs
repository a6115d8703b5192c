/*
 * Holds database connection settings plus an observable product list seeded with one entry.
 * ToString turns the settings into an ADO.NET-style connection string.
 */
using System.Collections.ObjectModel;
namespace EVMETOR.DataImport.ViewModels
{
    public class DatabaseConfigModel
    {
        public string ProductName { get; set; }
        public string DbAddress { get; set; }
        public string DbName { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
        public override string ToString()
        {
            // All four parts are required: if any one of them, for example Password, is blank, the
            // result is "" rather than a partial string.
            if (string.IsNullOrWhiteSpace(DbAddress) ||
                string.IsNullOrWhiteSpace(DbName) ||
                string.IsNullOrWhiteSpace(UserName) ||
                string.IsNullOrWhiteSpace(Password))
            {
                return string.Empty;
            }
            // Integrated Security=False means the given user and password are used for login.
            // ProductName is not part of the string.
            return string.Format("Data Source={0};Initial Catalog={1};User ID={2};Password={3};Integrated Security=False;Persist Security Info=False;",
                DbAddress, DbName, UserName, Password);
        }

        /// <summary>
        /// Bound views are notified when products are added or removed.
        /// </summary>
        public ObservableCollection<ProductInfo> Products { get; set; }
        
        public DatabaseConfigModel()
        {
            // 初始化时默认包含烘焙产品
            Products = new ObservableCollection<ProductInfo>
            {
                new ProductInfo
                {
                    Name = "示例烘焙e家",
                    Value = "EBAK",
                    DbUser = "sa",
                    DbPwd = "<db-password>"
                }
            };
        }
    }
}
