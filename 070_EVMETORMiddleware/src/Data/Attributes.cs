namespace EVMETOR.Middleware.Data
{
	using System;
	/// <summary>
	/// 用于指示要转换的列(字段)。
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class ExplicitColumnsAttribute: Attribute
	{
	}

	/// <summary>
	/// 用于指示要忽略转换的列(字段)。
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class IgnoreAttribute : Attribute
	{
	}
	/// <summary>
	/// 用于指示为老结构d_form_post_2表填充表
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class AutoJoinAttribute: Attribute
	{
	}
}
