using System.Drawing;

namespace UI.Win.Properties
{
    /// <summary>
    /// The program's bitmaps. The art is not in the project: each is a blank (transparent)
    /// placeholder of the size the code cuts from it, made once on first use.
    /// </summary>
    internal static class Resources
    {
        #region 图标条

        private static Bitmap _misc_icons;

        private static Bitmap _common_icons;

        /// <summary>
        /// 100 tiles of 48x48 side by side (IconResources cuts tile i at x = i*48).
        /// </summary>
        internal static Bitmap misc_icons
        {
            get { return _misc_icons ?? (_misc_icons = Blank(100 * 48, 48)); }
        }

        /// <summary>
        /// 54 tiles of 48x48 side by side.
        /// </summary>
        internal static Bitmap common_icons
        {
            get { return _common_icons ?? (_common_icons = Blank(54 * 48, 48)); }
        }

        #endregion

        #region 按钮图标

        private static Bitmap _search;

        private static Bitmap _GoToNextHS;

        private static Bitmap _GoToPrevious;

        internal static Bitmap search
        {
            get { return _search ?? (_search = Blank(16, 16)); }
        }

        internal static Bitmap GoToNextHS
        {
            get { return _GoToNextHS ?? (_GoToNextHS = Blank(16, 16)); }
        }

        internal static Bitmap GoToPrevious
        {
            get { return _GoToPrevious ?? (_GoToPrevious = Blank(16, 16)); }
        }

        #endregion

        private static Bitmap Blank(int width, int height)
        {
            Bitmap bitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.Transparent);
            }
            return bitmap;
        }
    }
}
