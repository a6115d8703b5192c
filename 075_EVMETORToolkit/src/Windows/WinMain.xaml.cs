/*
 * Main shell window. The constructor checks the menu list, uses reflection to find an
 * IViewChangeHandler in the entry assembly, applies UISetting branding, and builds one tab per
 * menu. Each tab holds a grid with a transition host named "pt_" plus the menu Id. Selecting a tab
 * asks the handler for a view, or falls back to a MenuPage, and shows it through that host. Pop-up
 * entries are found by their "mnu_" name and passed to a new IMenuHandler whose type carries a
 * matching MenuFlagAttribute. SwitchCurrentView and GoBack use the same name lookups on the
 * selected tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Reflection;
using EVMETOR.Toolkit.PageTransitions;


namespace EVMETOR.Toolkit.Windows
{
    /// <summary>
    /// WinMain.xaml 的交互逻辑
    /// </summary>
    public partial class WinMain : Window
    {
        /// <summary>
        /// Upper limit on top-level menus, checked by the constructor; at 75-pixel steps the ninth
        /// tab gets a left offset of 605.
        /// </summary>
        public const int MAX_MENU_COUNT = 9;
        /// <summary>
        /// Set once in the constructor; when it is null, tab selection builds a MenuPage instead of
        /// asking a handler.
        /// </summary>
        private IViewChangeHandler _menuHandler;

        public IList<MenuItem> Menus { get; private set; }
        public IList<MenuItem> PopMenus { get; private set; }

        /// <summary>
        /// menus must be non-null and hold at most MAX_MENU_COUNT entries; popMenus may be null or
        /// empty, which hides the pop-up menu button.
        /// </summary>
        public WinMain(IList<MenuItem> menus, IList<MenuItem> popMenus)
        {
            InitializeComponent();
            if (menus == null)
            {
                throw new ArgumentException(string.Format("菜单信息参数不能为null"));
            }
            else if (menus.Count > MAX_MENU_COUNT)
            {
                throw new ArgumentException(string.Format("最大支持菜单个数为:{0}", MAX_MENU_COUNT.ToString()));
            }

            // Resolved before the menus are loaded, because tab selection reads this field.
            _menuHandler = FindMenuHandler();

            Style ts = this.TryFindResource("TabItemStyle") as Style;

            // Both lists must be assigned before LoadMenu, which iterates over them.
            PopMenus = popMenus;
            Menus = menus;
            LoadUI();
            LoadMenu();
        }

        private void LoadUI()
        {
            UISetting setting = UISetting.Default;
            this.lblTitle.Content = setting.AppCaption;
            this.Title = setting.AppCaption;

            // 应用程序名称
            var appName = Assembly.GetEntryAssembly().GetName().Name;

            // 背景图片
            borderMain.Background = new ImageBrush(new BitmapImage(
                string.IsNullOrEmpty(setting.MainBackground) ? new Uri("pack://application:,,,/EVMETOR.Toolkit;component/Windows/Images/frame.jpg", UriKind.Absolute) :
                new Uri(string.Format("pack://application:,,,/{0};component{1}", appName, setting.MainBackground))));

            // The version label is filled only when the entry assembly declares a file version;
            // otherwise it keeps its XAML content.
            var fileVersionAttr = Assembly.GetEntryAssembly().GetCustomAttributes(typeof(AssemblyFileVersionAttribute), false).FirstOrDefault()
                as AssemblyFileVersionAttribute;
            if (fileVersionAttr != null)
                lblVersion.Content = string.Format("工具版本: V{0}", fileVersionAttr.Version);

            // 图标
            this.Icon = new BitmapImage(
                string.IsNullOrEmpty(setting.AppIcon) ? new Uri("pack://application:,,,/EVMETOR.Toolkit;component//Resources/Images/Main.ico", UriKind.Absolute) :
                new Uri(string.Format("pack://application:,,,/{0};component{1}", appName, setting.AppIcon)));
            
        }

        private void LoadMenu()
        {
            // Clearing first keeps a repeated load from duplicating tabs.
            this.tabMenu.Items.Clear();

            Style tabItemStyle = this.TryFindResource("TabItemStyle") as Style;
            Brush brush = this.TryFindResource("MyBrush") as Brush;

            // Left margin of the next tab; it grows by 75 per tab, so tabs get 5, 80, 155 and so
            // on.
            int offSet = 5;
            var appName = Assembly.GetEntryAssembly().GetName().Name;
            foreach (MenuItem menu in Menus)
            {
                // Headers are cut to four characters plus an ellipsis, e.g. "Settings" shows as
                // "Sett..."; the full text stays in the tooltip.
                string menuText = menu.Text.Length > 4 ? string.Format("{0}...", menu.Text.Substring(0, 4)) : menu.Text;
                // The name "menu_" + Id is how the selection methods map a tab back to its menu,
                // by removing the five-character prefix.
                TabItem item = new TabItem()
                {
                    Name = "menu_" + menu.Id,
                    Header = menuText,
                    ToolTip = menu.Text,
                    FontSize = 14,
                    FontFamily = new FontFamily("微软雅黑"),
                    FontWeight = System.Windows.FontWeights.Bold,
                    Margin = new System.Windows.Thickness(offSet, 0, 0, 0),
                    Width = 74,
                    Style = tabItemStyle
                };
                // Only a null IconPath falls back to the default tab image; any other value is
                // resolved inside the entry assembly, like the background.
                item.Background = new ImageBrush(new BitmapImage(
                    menu.IconPath == null ? new Uri("pack://application:,,,/EVMETOR.Toolkit;component/Resources/Images/Menu.png", UriKind.Absolute) :
                    new Uri(string.Format("pack://application:,,,/{0};component{1}", appName, menu.IconPath))));
                

                // 为每个tab项创建一个新的grid，并控制在window中的相对大小
                Grid grid = new Grid() { Name = string.Format("grid_", menu.Id) };
                grid.Background = this.Resources["MyBrush"] as Brush;
                // The star widths add up to 1.0, so the middle column takes 90% of the width.
                grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.052, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.9, GridUnitType.Star) });
                grid.ColumnDefinitions.Add(new ColumnDefinition() { Width = new GridLength(0.048, GridUnitType.Star) });
                // Rows: a fixed 25-pixel top row, a flexible middle row and a fixed 30-pixel
                // bottom row.
                grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(25, GridUnitType.Pixel) });
                grid.RowDefinitions.Add(new RowDefinition());
                grid.RowDefinitions.Add(new RowDefinition() { Height = new GridLength(30, GridUnitType.Pixel) });

                // 待转场控件
                FrameworkElement transitionElement = null;

                // Transition types whose name ends in "Transition" get a TransitionElement host;
                // all others get a PageViewTransition, which is given the type up front.
                if (menu.TransitionType.ToString().EndsWith("Transition"))
                {
                    // The "pt_" + Id name is what tab selection, SwitchCurrentView and GoBack look
                    // for among the grid's children.
                    transitionElement = new EVMETOR.Toolkit.PageTransitions.Controls.TransitionElement()
                    {
                        Name = "pt_" + menu.Id,
                        Margin = new System.Windows.Thickness(0, 0, 0, 0)

                    };
                }
                else
                {
                    transitionElement = new EVMETOR.Toolkit.PageTransitions.PageViewTransition()
                    {
                        Name = "pt_" + menu.Id,
                        Margin = new System.Windows.Thickness(20, 0, 20, 15),
                        TransitionType = menu.TransitionType,
                    };  
                }

                Grid.SetColumn(transitionElement, 0);
                // A TransitionElement starts at row 0 and fills all three rows with no margin; a
                // PageViewTransition starts at row 1 and spans rows 1 and 2, leaving the top row
                // free.
                Grid.SetRow(transitionElement, menu.TransitionType.ToString().EndsWith("Transition") ? 0 : 1);
                Grid.SetColumnSpan(transitionElement, 3);
                Grid.SetRowSpan(transitionElement, menu.TransitionType.ToString().EndsWith("Transition") ? 3 : 2);

                grid.Children.Add(transitionElement);
                item.Content = grid;

                this.tabMenu.Items.Add(item);

                offSet += 75; 
            }

            if (tabMenu.Items.Count > 0)
                this.tabMenu.SelectedIndex = 0;


            // When pop-up menus exist, the panel is 30 pixels per entry plus 10, so three entries
            // give 100.
            if (PopMenus != null && PopMenus.Count > 0)
            {
                //增加弹出菜单按钮
                this.gridPopMenu.Height = PopMenus.Count * 30 + 10;
                // The maximize button is hidden and its slot reused: the menu button moves to the
                // minimize position, and minimize moves to where maximize was. The order matters,
                // because btnMin's old margin must be copied before it is overwritten.
                this.btnMax.Visibility = System.Windows.Visibility.Hidden;
                this.btnMenu.Margin = this.btnMin.Margin;
                this.btnMin.Margin = this.btnMax.Margin;

                Style s = this.TryFindResource("MenuItemStyle") as Style;
                this.panMenu.Children.Clear();
                foreach (MenuItem menu in PopMenus)
                {
                    System.Windows.Controls.MenuItem item = new System.Windows.Controls.MenuItem()
                    {
                        Header = menu.Text,
                        Name = "mnu_" + menu.Id,
                    };
                    // Each entry is named "mnu_" + Id; the click handler removes those four
                    // characters to find the menu.
                    item.Click += new RoutedEventHandler(popMenuButton_Click);
                    if (s != null)
                    {
                        item.Style = s;
                    }

                    this.panMenu.Children.Add(item);
                }
            }
            else
            {
                // Without pop-up menus the toggle button is hidden and the maximize button stays.
                btnMenu.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Maps the clicked entry back to its MenuItem, then searches the entry assembly for a type
        /// whose MenuFlagAttribute Id matches and runs it; a click with no matching menu or type
        /// does nothing.
        /// </summary>
        private void popMenuButton_Click(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.MenuItem btn = sender as System.Windows.Controls.MenuItem;
            if (btn == null || PopMenus == null)
                return;

            // Pop-up menu Ids must be unique; SingleOrDefault throws on duplicates.
            MenuItem menu = PopMenus.Where(x => x.Id.Equals(btn.Name.Substring(4))).SingleOrDefault();
            if (menu == null)
                return;

            Assembly assembly = Assembly.GetEntryAssembly();
            Type menuHandlerType = assembly.GetTypes().Where(t =>
            {
                MenuFlagAttribute att = t.GetCustomAttributes(typeof(MenuFlagAttribute), false).FirstOrDefault() as MenuFlagAttribute;
                return att != null && att.Id.Equals(menu.Id);
            }).FirstOrDefault();


            if (menuHandlerType != null)
            {
                // A new handler is created on every click, so nothing carries over between clicks;
                // the type needs a public parameterless constructor.
                IMenuHandler handler = Activator.CreateInstance(menuHandlerType) as IMenuHandler;

                // CurrentMenu is set before HandleClick so the handler knows which entry was
                // clicked.
                handler.CurrentMenu = menu;
                handler.HandleClick(sender, e);
            }
        }


        private void btnMin_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        private void btnMax_Click(object sender, RoutedEventArgs e)
        {
            if (this.WindowState == WindowState.Normal)
            {
                this.WindowState = WindowState.Maximized;
            }
            else
            {
                this.WindowState = WindowState.Normal;
            }
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
            // Shutdown(0) ends the application with exit code 0 even if other windows are still
            // open.
            Application.Current.Shutdown(0);
        }

        private void wMain_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Lets the window be moved by dragging with the left mouse button.
            this.DragMove();
        }

        /// <summary>
        /// Maps the selected tab to its menu by the "menu_" name and finds its "pt_" host. It fills
        /// the host with the handler's view or, when there is no handler, with a MenuPage for the
        /// menu. A null view from the handler leaves the tab unchanged.
        /// </summary>
        private void tabMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TabItem tab = this.tabMenu.SelectedItem as TabItem;
            if (tab == null || Menus == null || Menus.Count == 0)
                return;

            // E.g. the tab "menu_A1" gives "A1" after Substring(5); menu Ids must be unique, or
            // SingleOrDefault throws.
            MenuItem menu = this.Menus.Where(x => x.Id.Equals(tab.Name.Substring(5))).SingleOrDefault();
            if (menu == null)
                return;

            string transitionId = string.Format("pt_{0}", menu.Id.ToString());
            var transition = (tab.Content as Grid).Children.Cast<FrameworkElement>().Where(x => x.Name.Equals(transitionId)).SingleOrDefault();

            if (_menuHandler != null)
            {
                var viewControl = _menuHandler.ChangeView(menu);
                if (viewControl == null)
                    return;

                // A PageViewTransition shows the view through ShowPage; a TransitionElement is
                // first given the transition object for the menu's type, and then its Content is
                // replaced.
                if (transition is EVMETOR.Toolkit.PageTransitions.PageViewTransition)
                {
                    EVMETOR.Toolkit.PageTransitions.PageViewTransition pt = transition as EVMETOR.Toolkit.PageTransitions.PageViewTransition;
                    pt.ShowPage(viewControl, menu.TransitionType);
                }
                else if (transition is EVMETOR.Toolkit.PageTransitions.Controls.TransitionElement)
                {
                    var te = transition as EVMETOR.Toolkit.PageTransitions.Controls.TransitionElement;
                    var ts = te.GetTransition(menu.TransitionType);
                    te.Transition = ts;
                    te.Content = viewControl;
                }
            }
            else
            {
                MenuPage p = new MenuPage(menu);
                if (transition is EVMETOR.Toolkit.PageTransitions.PageViewTransition)
                {
                    EVMETOR.Toolkit.PageTransitions.PageViewTransition pt = transition as EVMETOR.Toolkit.PageTransitions.PageViewTransition;
                    pt.ShowPage(p, menu.TransitionType);
                }
                else if (transition is EVMETOR.Toolkit.PageTransitions.Controls.TransitionElement)
                {
                    var te = transition as EVMETOR.Toolkit.PageTransitions.Controls.TransitionElement;
                    var ts = te.GetTransition(menu.TransitionType);
                    te.Transition = ts;
                    te.Content = p;
                }
            }
        }

        /// <summary>
        /// Replaces the view in the selected tab's host so a page can navigate within its tab; it
        /// does nothing unless that host implements IFallbackControl.
        /// </summary>
        public void SwitchCurrentView(UserControl view)
        {
            TabItem tab = this.tabMenu.SelectedItem as TabItem;
            if (tab == null || Menus == null || Menus.Count == 0)
                return;

            MenuItem menu = this.Menus.Where(x => x.Id.Equals(tab.Name.Substring(5))).SingleOrDefault();
            if (menu == null)
                return;

            string transitionId = string.Format("pt_{0}", menu.Id.ToString());
            IFallbackControl transition = (tab.Content as Grid).Children.Cast<FrameworkElement>().Where(x => x.Name.Equals(transitionId))
                .SingleOrDefault() as IFallbackControl;
            if (transition != null)
            {
                transition.ShowPage(view, menu.TransitionType);
            }
        }

        /// <summary>
        /// Asks the selected tab's host to return to its previous page; like SwitchCurrentView, it
        /// acts only when the host implements IFallbackControl.
        /// </summary>
        public void GoBack()
        {
            TabItem tab = this.tabMenu.SelectedItem as TabItem;
            if (tab == null || Menus == null || Menus.Count == 0)
                return;

            MenuItem menu = this.Menus.Where(x => x.Id.Equals(tab.Name.Substring(5))).SingleOrDefault();
            if (menu == null)
                return;

            string transitionId = string.Format("pt_{0}", menu.Id.ToString());
            IFallbackControl transition = (tab.Content as Grid).Children.Cast<FrameworkElement>().Where(x => x.Name.Equals(transitionId))
                .SingleOrDefault() as IFallbackControl;
            if (transition != null)
            {
                transition.GoBack();
            }
        }

        //搜寻处理器
        private IViewChangeHandler FindMenuHandler()
        {
            if (_menuHandler != null)
                return _menuHandler;

            Assembly assembly = Assembly.GetEntryAssembly();
            Type userHandler = typeof(IViewChangeHandler);
            // Takes the first type in the entry assembly that is assignable to IViewChangeHandler;
            // with several candidates, which one is chosen depends on GetTypes order, which is not
            // guaranteed.
            Type menuHandlerType = assembly.GetTypes().Where(t =>
            {
                if (userHandler.IsAssignableFrom(t))
                {
                    return true;
                }
                return false;
            }).FirstOrDefault();


            if (menuHandlerType != null)
            {
                // Activator needs a public parameterless constructor; when no handler type is
                // found the method returns null, which turns on the MenuPage fallback.
                IViewChangeHandler handler = Activator.CreateInstance(menuHandlerType) as IViewChangeHandler;

                return handler;
            }

            return null;
        }

        private void btnMenu_Click(object sender, RoutedEventArgs e)
        {
            // Opens the pop-up menu if it is closed, and closes it if it is open.
            menuContent.IsOpen = !menuContent.IsOpen;
        }
    }
}
