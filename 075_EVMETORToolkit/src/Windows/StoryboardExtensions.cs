using System.Windows;
using System.Windows.Media.Animation;

namespace EVMETOR.Toolkit.Windows
{
    public static class StoryboardExtensions
    {
        /// <summary>
        /// 让故事板的每个动画作用于指定名称的元素；属性路径以 X 或 Y 结尾的动画改用翻转方向 turnDirection 的轴
        /// </summary>
        public static void SetProperties(this Storyboard storyboard, string targetName, string turnDirection)
        {
            foreach (Timeline child in storyboard.Children)
            {
                Storyboard.SetTargetName(child, targetName);
                PropertyPath path = Storyboard.GetTargetProperty(child);
                if (path != null && !string.IsNullOrEmpty(turnDirection)
                    && (path.Path.EndsWith("X") || path.Path.EndsWith("Y")))
                {
                    Storyboard.SetTargetProperty(child, new PropertyPath(path.Path.Substring(0, path.Path.Length - 1) + turnDirection, path.PathParameters));
                }
            }
        }
    }
}
