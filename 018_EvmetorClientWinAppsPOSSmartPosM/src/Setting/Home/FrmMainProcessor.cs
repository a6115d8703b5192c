/*
 * Switches the settings home panel between pages of menu buttons by toggling the visibility of the
 * buttons held in a FrmMainBean it creates for the given form.
 */
using System.Windows.Forms;

namespace Evmetor.Client.WinApps.POS.SmartPos.Modules.Setting.Home
{
    public class FrmMainProcessor
    {
        /// <summary>
        /// 界面句柄
        /// </summary>
        public FrmHome Face;

        public FrmMainBean Bean;
  
        public FrmMainProcessor(FrmHome _face)
        {
            Face = _face;
            Bean = new FrmMainBean();
        }

        public void ShowData(int pageIndex)
        {
            // The old page is hidden before curPageIndex changes, because ShowCurPage computes its
            // range from the current index.
            if (pageIndex != Bean.curPageIndex)
            {
                ShowCurPage(false);
            }

            Bean.curPageIndex = pageIndex;

            ShowCurPage(true);
        }

        /// <summary>
        /// 显示当前页
        /// </summary>
        /// <param name="isShow"></param>
        private void ShowCurPage(bool isShow)
        {
            // Page numbers start at 1: page 2 with 12 buttons per page covers indices 12 to 23.
            int startButtonIndex = (Bean.curPageIndex - 1) * Bean.PageSize;
            int endButtonIndex = (startButtonIndex) + Bean.PageSize - 1;

            for (int i = 0; i < Bean.ButtonItemList.Count; i++)
            {
                if (i >= startButtonIndex && i <= endButtonIndex)
                    Bean.ButtonItemList[i].Visible = isShow;
            }
        }
    }
}
