/*
 * Builds a page of buttons from one menu item's children and sends each click to a handler type
 * found by reflection in the entry assembly. The constructor stores the menu, and the buttons are
 * created only when the control loads. Each child becomes a fixed-size button that shows its icon
 * as the background. On click, the first type marked with a MenuFlagAttribute whose Id equals the
 * item's Id is created, given the item, and asked to handle the click. If no type matches, the
 * click does nothing.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace EVMETOR.Toolkit.Windows
{
    /// <summary>
    /// MenuPage.xaml 的交互逻辑
    /// </summary>
    public partial class MenuPage : UserControl
    {
        private MenuItem _menu = null;

        public MenuPage(MenuItem menu)
        {
            InitializeComponent();
            this.Loaded += MenuPage_Loaded;
            _menu = menu;
        }

        private void MenuPage_Loaded(object sender, RoutedEventArgs e)
        {
            LoadMenu(_menu);
        }

        /// <summary>
        /// 加载菜单
        /// </summary>
        private void LoadMenu(MenuItem menu)
        {

            // The grid is cleared first, so loading again rebuilds the buttons instead of
            // duplicating them. A menu with no children leaves the grid empty.
            gridMenus.Children.Clear();
            if (menu.Children == null)
            {
                return;
            }

            FrameworkElement.SetFlowDirection(gridMenus, FlowDirection.LeftToRight);
            var buttonstyle = TryFindResource("Buttonlist") as Style;
            var assemblyName = Assembly.GetEntryAssembly().GetName().Name;

            foreach (MenuItem item in menu.Children)
            {
                var txt = item.Text;
                var size = new FormattedText(item.Text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                                new Typeface(item.FontName), 14, Brushes.Black);

                var btn = new Button()
                {
                    Name = string.Format("btn_{0}", item.Id),
                    Content = txt,
                    FontSize = 12,
                    FontWeight = FontWeights.Bold,
                    FontFamily = new FontFamily(item.FontName),
                    Margin = new Thickness(0, 0, 0, 0),
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Left,
                    VerticalAlignment = System.Windows.VerticalAlignment.Top,
                    Height = 80,
                    Width = 78,
                    Style = buttonstyle,
                    BorderThickness = new Thickness(1, 1, 1, 1),
                    BorderBrush = Brushes.Red,
                    ToolTip = item.Text,
                    Background = new ImageBrush(new BitmapImage(item.IconPath == null ? new Uri("pack://application:,,,/EVMETOR.Toolkit;component/Resources/Images/MenuItem.png", UriKind.Absolute) : new Uri(string.Format("pack://application:,,,/{0};component{1}", assemblyName, item.IconPath))))
                    {
                        // Uniform keeps the icon's aspect ratio inside the 78 by 80 button.
                        Stretch = Stretch.Uniform,
                    },
                };

                btn.Click += delegate(object s, RoutedEventArgs e)
                    {
                        var asm = Assembly.GetEntryAssembly();
                        // All types are scanned again on every click. If several types share an
                        // Id, the first one found wins.
                        var handlerType = asm.GetTypes().Where(t => 
                            {
                                var flag = t.GetCustomAttributes(typeof(MenuFlagAttribute), false).FirstOrDefault() as MenuFlagAttribute;
                                return flag != null && flag.Id.Equals(item.Id);
                            }).FirstOrDefault();

                        if (handlerType != null)
                        {
                            // A new handler is created on each click, so a handler type needs a
                            // public parameterless constructor, and no state carries over between
                            // clicks.
                            var handler = Activator.CreateInstance(handlerType) as IMenuHandler;
                            // CurrentMenu is set before HandleClick so the handler can tell which
                            // item was clicked.
                            handler.CurrentMenu = item;
                            handler.HandleClick(s, e);
                        }
                    };

                // Buttons are added in the same order as menu.Children.
                gridMenus.Children.Add(btn);
            }


        }
    }
}
