namespace EVMETOR.Middleware.Data
{
	/// <summary>
	/// 将 .NET 的 UTF-16 编码的字符(String)，按 ANSI 编码方式存贮到数据库。
	/// </summary>
	public class AnsiString
	{
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="str"></param>
		public AnsiString(string str)
		{
			// The string is stored as given; callers use this type to mark the value for ANSI
			// storage rather than UTF-16.
			this.Value = str;
		}

		/// <summary>
		/// ANSI (SQLL Server)
		/// </summary>
		public string Value { get; private set; }
	}
}
