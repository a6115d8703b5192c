/*
 * Describes one desktop entry by numeric id, display name, target URL and icon CSS class.
 */
namespace EVMETOR.Food.Middleware.Models.Sys
{
    /// <summary>
    /// Easyui之MyDesktop
    /// </summary>
    public class MyDesktopModel
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Url { get; set; }
        public string IconCls { get; set; }
    }
}
