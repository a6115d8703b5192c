/*
 * A WPF dialog that edits the SQL Server connection settings kept in the Config singleton, tests
 * them, and on save installs the stored procedures the data import uses. The constructor parses
 * the saved connection string with SqlConnectionStringBuilder into a DatabaseConfigModel that
 * becomes the DataContext, and the input handlers keep that model current. The OK button turns the
 * model back into a connection string, probes the server, runs SetupImportModule and writes and
 * saves Config only when both succeed. The test button only opens and closes a short-timeout
 * connection and changes no settings.
 */
namespace EVMETOR.DataImport.Views
{
    using Core.Data;
    using System.Data.Common;
    using System.Data.SqlClient;
    using System.Windows;
    using System.Windows.Controls;
    using ViewModels;
    using System.Collections.Generic;
    using Toolkit;
    using Toolkit.Windows;
    using Toolkit.Helpers;
    using Core;

    public partial class DatabaseConfig : DialogWindow
    {
        /// <summary>
        /// The model is the window's DataContext, so the getter returns null if DataContext holds
        /// anything else, and assigning a new model rebinds every control to it.
        /// </summary>
        public DatabaseConfigModel ViewModel
        {
            get { return this.DataContext as DatabaseConfigModel; }
            set { this.DataContext = value; }
        }

        /// <summary>
        /// 初始化数据库配置窗口
        /// </summary>
        public DatabaseConfig()
        {
            this.InitializeComponent();
            // Gives the base DialogWindow the same handler as the Cancel button as its
            // CancelCommand, so that command closes the window exactly as the button does.
            this.CancelCommand = new System.Action<object, System.Windows.RoutedEventArgs>(this.btnCancel_Click);
            #region 初始化数据

            // Config is one shared instance: this dialog reads it here and writes back to the same
            // object in btnOK_Click.
            Config config = EVMETOR.Core.Singleton<Config>.Instance;
            //如果连接字符串为空，
            if (string.IsNullOrWhiteSpace(config.DbConnectionString))
            {
                // No saved connection string means no values to show, so the form starts from an
                // empty model.
                ViewModel = new DatabaseConfigModel();
            }
            else
            {
                // SqlConnectionStringBuilder throws on a malformed string, and with no catch here
                // that exception leaves the constructor.
                var builder = new SqlConnectionStringBuilder(config.DbConnectionString);
                // Server, database, user and password come from the parsed connection string,
                // while ProductName comes from Config because it is not part of the connection
                // string.
                ViewModel = new DatabaseConfigModel()
                {
                    DbAddress = builder.DataSource,
                    DbName = builder.InitialCatalog,
                    UserName = builder.UserID,
                    Password = builder.Password,
                    ProductName = config.ProductName
                };
                // Only with a stored server address is a product list built. It has one entry that
                // carries the stored catalog, user and password, so choosing it in
                // cboProduct_SelectionChanged writes those same values back.
                if (!string.IsNullOrEmpty(ViewModel.DbAddress))
                {
                    ViewModel.Products = new System.Collections.ObjectModel.ObservableCollection<ProductInfo>()
					{
						new ProductInfo(){Name = "示例烘焙系统", Value = builder.InitialCatalog, DbUser = builder.UserID, DbPwd = builder.Password}
					};
                }
            }
            #endregion

            //当文本框获取到焦点时设置光标位置到最后
            this.gridContent.SetCaretIndexWhenTextboxFocused(true);
            // Focus is set in Loaded rather than here because controls cannot take keyboard focus
            // before the window is shown.
            this.Loaded += new RoutedEventHandler(this.DatabaseConfig_Loaded);
        }

        #region 事件方法

        void DatabaseConfig_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.txtAddress.Focus();
        }

        /// <summary>
        /// 保存数据库配置到系统
        /// </summary>
        private void btnOK_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            var checkResult = gridContent.CheckSummaryValidation();
            // Validation covers the controls in gridContent. When it fails, nothing is written to
            // Config and the window stays open.
            if (!gridContent.CheckSummaryValidation())
            {
                this.Error("输入的数据有误,请修改正确后再继续!");
                return;
            }


            Config config = EVMETOR.Core.Singleton<Config>.Instance;
            // ViewModel.ToString() is used as the connection string. It is put on Config first
            // because the helper below is built from that property.
            config.DbConnectionString = ViewModel.ToString();
            try
            {
                // SELECT @@VERSION is a cheap probe: it throws when the server cannot be reached
                // or the login is refused, and its result is not used further.
                var dbHelper = new MsSqlHelper(config.DbConnectionString);
                var data = dbHelper.ExecuteQueryAsSingle("SELECT @@VERSION", System.Data.CommandType.Text);

                //添加存储过程
                SetupImportModule(dbHelper);
            }
            catch (System.Exception ex)
            {
                // Every failure, from the probe or from creating the procedures, is logged and
                // then reported with the same message, and the early return skips saving.
                Logger.Error(ex, "");
                this.Error("保存失败:数据库服务不可用或用户名密码错误!");
                return;
            }
            // ProductName is copied and the config is saved only after the connection and
            // procedure setup have both succeeded.
            config.ProductName = ViewModel.ProductName;
            config.SaveConfig();

            this.Information("保存成功");
            this.Close();
        }

        /// <summary>
        /// 关闭窗口
        /// </summary>
        private void btnCancel_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 密码改变时将光标移到最后
        /// </summary>
        private void txtPassword_PasswordChanged(object sender, System.Windows.RoutedEventArgs e)
        {
            var passwordBox = (PasswordBox)sender;
            // Passes one past the last character as both selection start and end, so for a
            // password "abc" both are 4.
            PasswordBoxBindingHelper.SetPasswordBoxSelection(passwordBox, passwordBox.Password.Length + 1, passwordBox.Password.Length + 1);
        }

        /// <summary>
        /// 选择产品时填充数据库信息
        /// </summary>
        private void cboProduct_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The as-cast gives null when the selection is cleared, and then no field changes.
            var product = cboProduct.SelectedItem as ProductInfo;
            if (product != null)
            {
                // Both the controls and the model are written, so each holds the product's values
                // whatever direction the bindings run. Setting txtPassword.Password also raises
                // PasswordChanged, which moves the caret to the end.
                txtDBName.Text = product.Value;
                txtUserName.Text = product.DbUser;
                txtPassword.Password = product.DbPwd;
                ViewModel.DbName = product.Value;
                ViewModel.UserName = product.DbUser;
                ViewModel.Password = product.DbPwd;
            }
        }

        #region DataImport模块初始化方法

        /// <summary>
        /// DataImport模块初始化方法
        /// </summary>
        public static void SetupImportModule(MsSqlHelper dbHelper)
        {
            // Each key is a full SQL statement with no parameters, so adding the same text twice
            // throws ArgumentException. Drop and create are separate entries because CREATE
            // PROCEDURE must be the first statement of its batch, and each drop has to run before
            // its CREATE or that CREATE fails because the procedure already exists.
            Dictionary<string, DbParameter[]> dicSql = new Dictionary<string, DbParameter[]>();

            #region 添加存储过程

            //添加存储过程
            //存储过程已存在则先删除
            dicSql.Add("if exists(select 1 from sysobjects WHERE id = object_id('pr_dropDF') and type = 'P') begin drop PROCEDURE pr_dropDF end", null);
            // pr_dropDF returns when the column does not exist. Otherwise it looks up the column's
            // default constraint (xtype 'D') through sysobjects and sysconstraints and drops it
            // with dynamic ALTER TABLE. With no default, @defname stays null, so @cmd is null and
            // the procedure returns without running anything.
            string[] sqls ={
						  @"CREATE PROCEDURE pr_dropDF(@tab_name varchar(100), @col_name varchar(50))
            as
            begin
	            if not exists(select 1 from syscolumns where id = OBJECT_ID(@tab_name) and name = @col_name)
		            return
		
	            declare 
		            @cmd	varchar(1000),
		            @defname varchar(255)

	            select @defname = name
	            FROM sysobjects so JOIN sysconstraints sc ON so.id = sc.constid
	            WHERE object_name(so.parent_obj) = @tab_name AND so.xtype = 'D' AND 
		              sc.colid = (SELECT colid FROM syscolumns WHERE id = object_id(@tab_name) AND name = @col_name)

	            select @cmd = 'alter table '+ @tab_name+ ' drop constraint '+ @defname
	            if @cmd is null
		            RETURN
	
	            exec (@cmd)
            end"
					};
            // Each statement goes into the dictionary as its own entry.
            foreach (var sql in sqls)
            {
                dicSql.Add(sql, null);
            }

            // This drop checks object_id with type 'P', so only a stored procedure of that name is
            // removed.
            dicSql.Add("if object_id('pr_addDF', 'P')is not null begin drop PROCEDURE pr_addDF end", null);
            // pr_addDF needs pr_dropDF to exist, which is why that one is created first. If the
            // current default's text, with parentheses stripped, equals @DF, it returns: stored
            // ((0)) becomes 0 and matches '0'. Otherwise it drops the old default. It quotes @DF
            // for char-family columns and names the constraint from the table name past its second
            // character, so table t_bd_item_info and column status give DF_bd_item_info_status.
            // The procedure is created WITH ENCRYPTION, so its text cannot be read back from
            // syscomments.
            sqls = new string[]{
						  @"CREATE PROCEDURE pr_addDF(@tab_name varchar(100), @col_name varchar(50), @DF nvarchar(20)) WITH ENCRYPTION
            as
            begin
	            DECLARE
		            @cmd		varchar(1000),
		            @type		varchar(50),
		            @df_name	nvarchar(100),
		            @value		nvarchar(20)
		
	            if not exists(select 1 from syscolumns where id = OBJECT_ID(@tab_name) and name = @col_name)
		            return
	
	            --如果已存在DF值，则不再处理	
	            SELECT @df_name = so.name 
	              FROM sysobjects so JOIN sysconstraints sc ON so.id = sc.constid
	             WHERE object_name(so.parent_obj) = @tab_name AND so.xtype = 'D' AND 
		               sc.colid = (SELECT colid FROM syscolumns WHERE id = object_id(@tab_name) AND name = @col_name)
	            IF LEN(@df_name) > 0
	            BEGIN
		            SELECT @value = REPLACE(REPLACE(text,'(',''),')','') FROM syscomments where id = object_id(@df_name)
		            IF @value = @DF
			            RETURN
		            ELSE
			            EXEC pr_dropDF @tab_name, @col_name
	            END
						
	            select @type = TYPE_NAME(xtype) from syscolumns where id = object_id(@tab_name) and name = @col_name

	            if @type = 'varchar' or @type = 'char' or @type = 'nchar' or @type = 'nvarchar'
		            set @DF = '''' + @DF + '''' 
	            select @cmd = 'alter table '+ @tab_name+ ' add constraint DF_' + rtrim(substring(@tab_name, 3, 100)) + '_' + @col_name + ' DEFAULT(' + @DF + ') FOR ' + @col_name + ' WITH VALUES'
	            if @cmd is null
		            RETURN
	            exec (@cmd)
            end" };

            // Each statement goes into the dictionary as its own entry.
            foreach (var sql in sqls)
            {
                dicSql.Add(sql, null);
            }

            // The transfer procedure is dropped first so the CREATE that follows can run on every
            // save.
            dicSql.Add("if object_id('pr_import_transferdata', 'P')is not null begin drop PROCEDURE pr_import_transferdata end", null);

            // pr_import_transferdata copies one batch from @srcTable into @destTable. With zero
            // source rows it sets @msg and selects 0. Otherwise it reads the non-identity primary
            // key columns of @destTable from v_sys_DataDict and builds a comma list and a join
            // condition, then trims the leading comma and AND. Keys item_no and branch_no give
            // "item_no,branch_no" and " a.item_no = b.item_no AND a.branch_no = b.branch_no ".
            // Each later step touches only rows whose oper_date, formatted with style 120 and with
            // slashes replaced by dashes, equals @oper_date normalised the same way.
            string sql1 = @"CREATE PROCEDURE pr_import_transferdata (@srcTable varchar(1000), @destTable varchar(1000), @oper_date varchar(20), @msg nvarchar(1000) OUTPUT)
            AS 
            BEGIN	
	
	            DECLARE @RowCount INT , @Select NVARCHAR(2000)
	            SET @RowCount = 0
	            SET @Select = 'SELECT @RowCount = ISNULL(COUNT(0), 0) FROM ' + @srcTable
	            EXEC sys.sp_executesql @Select, N'@RowCount INT OUTPUT' ,@RowCount OUTPUT
	            IF @RowCount = 0
	            BEGIN
		            set @msg = '导入取消：没有要导入的数据！'
		            SELECT 0
		            RETURN
	            END
	            --1,准备临时表查询导入目标表的主键列
	            IF EXISTS(select * from tempdb.dbo.sysobjects where id = object_id(N'tempdb.dbo.#temp_pk') and type='U')
	            BEGIN
		            DROP TABLE #temp_pk
	            END
	
	            CREATE TABLE #temp_pk(TableId INT NOT NULL, ColumnName VARCHAR(200), SqlType VARCHAR(100))

	            DECLARE @PK VARCHAR(50), @Fields VARCHAR(MAX)	/* 目标表的主键字段 */, @OnFilter VARCHAR(1000)		/* 交叉查询与目标表主键重复数据的筛选条件 */
	            SET @Fields = ''
	            SET @OnFilter = ''

	            SET @Select = 'INSERT INTO #temp_pk SELECT TableId,ColumnName,SqlType  FROM dbo.v_sys_DataDict WHERE TableName = ''' + @destTable + ''' AND IsPrimaryKey = 1 AND IsIdentity = 0'					--目标表的标识列忽略导入,不需要检查重复'
	            EXEC sys.sp_executesql @Select
	            DECLARE cursor_select_primarykey CURSOR FOR SELECT ColumnName FROM #temp_pk
	            OPEN cursor_select_primarykey
	            FETCH cursor_select_primarykey INTO @PK
	            WHILE @@FETCH_STATUS = 0
	            BEGIN
		            SET @Fields = @Fields + ',' + @PK
		            SET @OnFilter = @OnFilter + 'AND a.' +@PK + ' = b.' + @PK + ' '
		            FETCH NEXT FROM cursor_select_primarykey INTO @PK
	            END
	            CLOSE cursor_select_primarykey
	            DEALLOCATE cursor_select_primarykey
	            IF SUBSTRING(@Fields, 1, 1) = ','
	            BEGIN
		            SET @Fields = SUBSTRING(@Fields, 2, LEN(@Fields) - 1)
	            END
	            IF SUBSTRING(@OnFilter, 1, 3) = 'AND'
	            BEGIN
		            SET @OnFilter = SUBSTRING(@OnFilter, 4, LEN(@OnFilter) - 3)
	            END

	            --2,添加错误消息列和标记列
	            --DECLARE @Alter NVARCHAR(MAX)	
	            --SET @Alter = 'IF EXISTS (SELECT * FROM dbo.v_sys_DataDict WHERE TableName = '''+ @srcTable+
		        --    ''' AND ColumnName = ''ErrorMsg'') BEGIN ALTER TABLE '+ @srcTable+' DROP COLUMN ErrorMsg END ALTER TABLE ' + @srcTable + ' ADD ErrorMsg NVARCHAR(2000)'
	            --EXEC sys.sp_executesql @Alter
	            --SET @Alter = 'IF EXISTS (SELECT * FROM dbo.v_sys_DataDict WHERE TableName = '''+ @srcTable+
		        --    ''' AND ColumnName = ''UUID'') BEGIN ALTER TABLE '+ @srcTable+' DROP COLUMN UUID END ALTER TABLE ' + @srcTable + ' ADD UUID UNIQUEIDENTIFIER'
	            --EXEC sys.sp_executesql @Alter
	
	            --SET @Alter = 'UPDATE ' + @srcTable +' SET UUID = NEWID()'
	            --EXEC sys.sp_executesql @Alter

                --2, 填充默认数据
	            DECLARE @Update NVARCHAR(MAX)
                IF LOWER(@destTable) = 't_bd_item_info'
                BEGIN
                    --不存在的类别更新为:其它类别
                    SET @Update = 'UPDATE '+ @srcTable + ' SET item_clsno = ''LB'' WHERE REPLACE(CONVERT(VARCHAR(20), oper_date, 120), ''/'', ''-'') = REPLACE(@oper_date, ''/'', ''-'') AND item_clsno NOT IN(SELECT item_clsno FROM t_bd_item_cls)'
                    EXEC sys.sp_executesql @Update, N'@oper_date varchar(20)', @oper_date
                    --不存在的品牌更新为:其它品牌
                    SET @Update = 'UPDATE '+ @srcTable + ' SET item_brand = ''PP'' WHERE REPLACE(CONVERT(VARCHAR(20), oper_date, 120), ''/'', ''-'') = REPLACE(@oper_date, ''/'', ''-'') AND item_brand NOT IN(SELECT item_brand FROM t_bd_item_brand)'
                    EXEC sys.sp_executesql @Update, N'@oper_date varchar(20)', @oper_date
                END
                IF LOWER(@destTable) = 't_bd_supcust_info'
                BEGIN
                    --不存在的区域更新为:系统默认区域
                    DECLARE @DefaultRegion VARCHAR(20)
                    IF LOWER(@srcTable) = 'temp_supplier' --供应商区域存在t_bd_supcust_cls表中  supcust_flag为S
                        BEGIN 
                        SET @DefaultRegion = 'QY' 
                        SET @Update = 'UPDATE '+ @srcTable + ' SET supcust_clsno = ''' + @DefaultRegion + ''' WHERE REPLACE(CONVERT(VARCHAR(20), oper_date, 120), ''/'', ''-'') = REPLACE(@oper_date, ''/'', ''-'') AND supcust_clsno NOT IN(SELECT supcust_clsno FROM t_bd_supcust_cls  WHERE supcust_flag=''S'')' 
                        END
                    IF LOWER(@srcTable) = 'temp_customer'  --客户区域存在t_bd_supcust_cls表中  supcust_flag为C
                        BEGIN 
                        SET @DefaultRegion = '00' 
                        SET @Update = 'UPDATE '+ @srcTable + ' SET supcust_clsno = ''' + @DefaultRegion + ''' WHERE REPLACE(CONVERT(VARCHAR(20), oper_date, 120), ''/'', ''-'') = REPLACE(@oper_date, ''/'', ''-'') AND supcust_clsno NOT IN(SELECT supcust_clsno FROM t_bd_supcust_cls WHERE supcust_flag=''C'')' 
                        END 
                    EXEC sys.sp_executesql @Update, N'@oper_date varchar(20)', @oper_date
                END


	            --3,检查导入的数据源有没有主键重复数据
                IF @Fields <> ''
	            BEGIN		
	                SET @Update = 'UPDATE ' + @srcTable + ' SET ErrorMsg = ISNULL(ErrorMsg, '''') + ''导入数据重复'' WHERE UUID IN (SELECT UUID FROM ( SELECT ROW_NUMBER() OVER(PARTITION BY ' + @Fields + ' ORDER BY ' + @Fields + 
		                ') AS RowId, ' + @Fields + ',UUID FROM ' + @srcTable + ' WHERE REPLACE(CONVERT(VARCHAR(20), oper_date, 120), ''/'', ''-'') = REPLACE(@oper_date, ''/'', ''-'')) AS t WHERE t.RowId > 1)'
	                EXEC sys.sp_executesql @Update, N'@oper_date varchar(20)', @oper_date
                END

	            --4,检查导入的数据有没有与目标表中主键重复的数据
                IF @Fields <> ''
	            BEGIN	
	                SET @Update = 'UPDATE ' + @srcTable+ ' SET ErrorMsg = ISNULL(ErrorMsg, '''') + ''导入数据与系统已有数据重复'' WHERE UUID IN (SELECT a.UUID FROM ' + @srcTable + ' a INNER JOIN ' + @destTable + ' b ON ' + @OnFilter+ ') AND REPLACE(CONVERT(VARCHAR(20), oper_date, 120), ''/'', ''-'') = REPLACE(@oper_date, ''/'', ''-'')'
	                EXEC sys.sp_executesql @Update, N'@oper_date varchar(20)', @oper_date
                END
	
	            --5,源检查数据格式('datetime','int','decimal',等几种类型)
	            DECLARE @ColumnName VARCHAR(300), @IsNullable INT, @DefaultValue VARCHAR(100), @SqlType VARCHAR(100), @Size INT, @Precision INT, @Scale INT, @IsPrimaryKey INT, @Insert NVARCHAR(MAX)
	            SET @Insert = ''
	            SET @Fields = ''
	            DECLARE cursor_check_datatype CURSOR FOR 
	            SELECT ColumnName, IsNullable, DefaultValue, SqlType, Size, [Precision], Scale, IsPrimaryKey FROM dbo.v_sys_DataDict WHERE TableName = @destTable 
		            --AND SqlType IN('datetime','date','time','datetime2','smalldatetime','int','decimal','smallint','real','float','numeric','tinyint','bigint') 
		            AND ColumnName IN(SELECT ColumnName FROM dbo.v_sys_DataDict WHERE TableName = @srcTable)
	            OPEN cursor_check_datatype
	            FETCH cursor_check_datatype INTO @ColumnName, @IsNullable, @DefaultValue, @SqlType, @Size, @Precision, @Scale, @IsPrimaryKey
	            WHILE @@FETCH_STATUS = 0
	            BEGIN
		            --IF @IsPrimaryKey = 1										            --删除空主键数据(由C#检查)
		            --BEGIN
			        --    SET @Update = 'UPDATE ' + @srcTable +' SET ErrorMsg = ISNULL(ErrorMsg, '''') + ''主键列：[' + @ColumnName + '] 不能为空！'' WHERE UUID IN ( SELECT UUID FROM ' + @srcTable + ' WHERE '+ @ColumnName + ' IS NULL OR ' + @ColumnName + ' = '''') AND REPLACE(CONVERT(VARCHAR(20), oper_date, 120), ''/'', ''-'') = REPLACE(@oper_date, ''/'', ''-'')'
			        --    EXEC sys.sp_executesql @Update, N'@oper_date varchar(20)', @oper_date
		            --END
		            --IF @IsNullable = 0 AND @DefaultValue = '' AND @IsPrimaryKey = 0		--不可空并且没有默认值的字段(由C#检查)
		            --BEGIN
			        --    SET @Update = 'UPDATE ' + @srcTable +' SET ErrorMsg = ISNULL(ErrorMsg, '''') + ''数据不完整：[' + @ColumnName + '] 列不能为空！'' WHERE UUID IN ( SELECT UUID FROM ' + @srcTable + ' WHERE '+ @ColumnName + ' IS NULL) AND REPLACE(CONVERT(VARCHAR(20), oper_date, 120), ''/'', ''-'') = REPLACE(@oper_date, ''/'', ''-'')'
			        --    EXEC sys.sp_executesql @Update, N'@oper_date varchar(20)', @oper_date
		            --END

		            IF (@SqlType = 'datetime' OR  @SqlType = 'date' OR @SqlType = 'time' OR @SqlType = 'datetime2' OR @SqlType = 'smalldatetime' ) AND @IsNullable = 0
		            BEGIN														--日期类型检查
			            SET @Update = 'UPDATE ' + @srcTable +' SET ErrorMsg = ISNULL(ErrorMsg, '''') + ''数据类型不正确：[' + @ColumnName + '] 列不是正确的日期格式！'' WHERE UUID IN ( SELECT UUID FROM ' + @srcTable + ' WHERE ISDATE(' + @ColumnName + ') = 0 ) AND REPLACE(CONVERT(VARCHAR(20), oper_date, 120), ''/'', ''-'') = REPLACE(@oper_date, ''/'', ''-'')'
			            EXEC sys.sp_executesql @Update, N'@oper_date varchar(20)', @oper_date			
		            END
		            IF (@SqlType = 'int' OR  @SqlType = 'decimal' OR @SqlType = 'smallint' OR @SqlType = 'real' OR @SqlType = 'float' OR @SqlType = 'numeric' OR @SqlType = 'tinyint' OR @SqlType = 'bigint') AND @IsNullable = 0
		            BEGIN														 --数值类型检查
			            SET @Update = 'UPDATE ' + @srcTable +' SET ErrorMsg = ISNULL(ErrorMsg, '''') + ''数据类型不正确：[' + @ColumnName + '] 列不是正确的数字格式！'' WHERE UUID IN ( SELECT UUID FROM ' + @srcTable + ' WHERE ISNUMERIC(' + @ColumnName + ') = 0 ) AND REPLACE(CONVERT(VARCHAR(20), oper_date, 120), ''/'', ''-'') = REPLACE(@oper_date, ''/'', ''-'')'
			            EXEC sys.sp_executesql @Update, N'@oper_date varchar(20)', @oper_date
		            END
		
		            SET @Fields = @Fields + ', ' + @ColumnName
		            IF (@SqlType = 'char' OR @SqlType = 'nvarchar' OR @SqlType = 'nchar' OR @SqlType = 'varchar')		                        --存在长度的类型
		            BEGIN
			            SET @Insert = @Insert + ', CONVERT(' + @SqlType + '(' + CONVERT(VARCHAR(10), @Size) + '), ' + @ColumnName + ') AS ' + @ColumnName
		            END
		            ELSE IF (@SqlType = 'numeric' OR @SqlType = 'decimal')												--存在精度的类型
		            BEGIN
			            SET @Insert = @Insert + ', CONVERT(' + @SqlType + '(' + CAST(@Precision AS VARCHAR(10)) + ', ' + CAST(@Scale AS VARCHAR(10))+ '), ' + @ColumnName + ') AS ' + @ColumnName
		            END
		            ELSE																								--其它类型
		            BEGIN
			            SET @Insert = @Insert + ', CONVERT(' + @SqlType + ', ' + @ColumnName + ') AS ' + @ColumnName
		            END
		            FETCH NEXT FROM cursor_check_datatype INTO @ColumnName, @IsNullable, @DefaultValue, @SqlType, @Size, @Precision, @Scale, @IsPrimaryKey
	            END
	            CLOSE cursor_check_datatype
	            DEALLOCATE cursor_check_datatype

	            IF SUBSTRING(@Insert, 1, 1) = ','
	            BEGIN
		            SET @Insert = SUBSTRING(@Insert, 2, LEN(@Insert) - 1)
	            END
	            IF SUBSTRING(@Fields, 1, 1) = ','
	            BEGIN
		            SET @Fields = SUBSTRING(@Fields, 2, LEN(@Fields) - 1)
	            END
	
	            --6,导入数据到正式表
	            SET @Insert = 'INSERT INTO ' + @destTable + ' ( ' + @Fields +' ) SELECT ' + @Insert + ' FROM ' + @srcTable + ' WHERE ISNULL(ErrorMsg, '''') = '''' AND REPLACE(CONVERT(VARCHAR(20), oper_date, 120), ''/'', ''-'') = REPLACE(@oper_date, ''/'', ''-'')'	
	            EXEC sys.sp_executesql @Insert, N'@oper_date varchar(20)', @oper_date

	            SELECT @@ROWCOUNT
            END";
            // In order, the procedure maps unknown category and brand codes, or supplier and
            // customer region codes, to fixed codes. It marks duplicate keys within the batch
            // (ROW_NUMBER above 1, so the first row stays clean) and keys already in the target.
            // It flags bad values in non-nullable date and number columns. It then inserts rows
            // with empty ErrorMsg using CONVERT expressions sized from the dictionary, for example
            // CONVERT(decimal(18, 2), price) AS price, and returns @@ROWCOUNT. The source table
            // must have UUID and ErrorMsg columns, because rows are marked through them.
            dicSql.Add(sql1, null);
            #endregion


            // All statements are handed to the helper in one call with 60 as the second argument.
            // There is no catch here, so a failure reaches btnOK_Click, which reports the save as
            // failed.
            dbHelper.ExecuteNonQuery(dicSql, 60);
        }
        #endregion

        /// <summary>
        /// 测试数据库连接
        /// </summary>
        private void btnTestConnect_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Testing needs all four fields. For the first one that is null or empty, a prompt is
            // shown and that field is focused.
            if (string.IsNullOrEmpty(ViewModel.DbAddress))
            {
                this.Information("请先输入：数据库地址。");
                this.txtAddress.Focus();
                return;
            }
            if (string.IsNullOrEmpty(ViewModel.DbName))
            {
                this.Information("请先输入：数据库名称。");
                this.txtDBName.Focus();
                return;
            }
            if (string.IsNullOrEmpty(ViewModel.UserName))
            {
                this.Information("请先输入：数据库用户。");
                this.txtUserName.Focus();
                return;
            }
            if (string.IsNullOrEmpty(ViewModel.Password))
            {
                this.Information("请先输入：数据库密码。");
                this.txtPassword.Focus();
                return;
            }
            // Appending Timeout=5 to the model's connection string limits the wait on an
            // unreachable server to five seconds, since this handler runs on the UI thread.
            var conString = string.Format("{0}Timeout=5", ViewModel.ToString());
            try
            {
                // Opening proves the server is reachable and the login is accepted. The using
                // block disposes the connection even if Open throws, and nothing is saved either
                // way.
                using (var con = new SqlConnection(conString))
                {
                    con.Open();
                    con.Close();
                }
                this.Information("数据库连接正确！");
            }
            catch (System.Exception ex)
            {
                // The exception is logged, and the failure is shown through Information rather
                // than Error, so the dialog stays open for corrections.
                Logger.Error(ex, "");
                this.Information("数据库连接异常：请确认数据库地址是否正确 或 数据库服务是否可用！");
            }
        }

        #endregion

    }
}
