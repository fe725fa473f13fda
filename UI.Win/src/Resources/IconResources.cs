/*
 * Cuts icons out of two horizontal sprite strips in the project resources, where each tile is 48
 * pixels square and tile i starts at x = i * 48. The enum numbers misc tiles from 0 and common
 * tiles from 100, so the Common methods subtract 100 before cropping. The shared image list is
 * built on first read from 100 misc tiles and then 54 common tiles, so each enum value equals its
 * image list index. Smaller bitmaps are cut from the centre of a tile rather than scaled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using UI.Win.Properties;

namespace UI.Win.Resources
{
    public class IconResources
    {
        /// <summary>
        /// Filled on the first read of ImageList and then returned to every later caller.
        /// </summary>
        private static ImageList _Imagelist;
        public static ImageList ImageList
        {
            get
            {
                if (_Imagelist == null)
                {
                    _Imagelist = new ImageList();

                    _Imagelist.ImageSize = new Size(24, 24);

                    Bitmap bitmap = Properties.Resources.misc_icons;
                    
                    // These fill indices 0 to 99, and the common loop below fills 100 to 153, so
                    // Close = 114 lands on common tile 14.
                    for (int i = 0; i < 100; i++)
                    {
                        _Imagelist.Images.Add(GetBitmap24(bitmap, i, 48, 48));
                    }

                    bitmap = Properties.Resources.common_icons;

                    for (int i = 0; i < 54; i++)
                    {
                        _Imagelist.Images.Add(GetBitmap24(bitmap, i, 48, 48));
                    }
                }

                return _Imagelist;
            }
        }



        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        public static Icon GetIcon(Bitmap bitmap, int i, int width = 48, int height = 48)
        {
            // The tile is only needed long enough to make an icon handle and is disposed when the
            // block ends.
            using (Bitmap tile = bitmap.Clone(new RectangleF(i * width, 0, width, height), PixelFormat.Undefined))
            {
                IntPtr hIcon = tile.GetHicon();
                try
                {
                    using (Icon icon = Icon.FromHandle(hIcon))
                    {
                        // Icon.FromHandle does not own the handle, so the icon is cloned before
                        // the finally block destroys that handle.
                        return (Icon)icon.Clone();
                    }
                }
                finally
                {
                    // user32 exists only on Windows; under Mono the handle is a GDI+ image.
                    if (Environment.OSVersion.Platform == PlatformID.Win32NT) DestroyIcon(hIcon);
                }
            }
        }

        /// <summary>
        /// Returns the whole 48x48 tile, and the caller owns the new bitmap.
        /// </summary>
        public static Bitmap GetBitmap(Bitmap bitmap, int i, int width = 48, int height = 48)
        {
            bitmap = bitmap.Clone(new RectangleF(i * width, 0, width, height), PixelFormat.Undefined);
            return bitmap;
        }

        private static Bitmap GetBitmap24(Bitmap bitmap, int i, int width = 48, int height = 48)
        {
            // Takes the centre 24x24 of the tile: for i = 2 the rectangle starts at x 108, y 12.
            bitmap = bitmap.Clone(new RectangleF(i * width + 12, 12, width - 24, height - 24), PixelFormat.Undefined);
            return bitmap;
        }

        private static Bitmap GetBitmap16(Bitmap bitmap, int i, int width = 48, int height = 48)
        {
            // Takes the centre 16x16 by trimming 16 pixels from each side of a 48-pixel tile.
            bitmap = bitmap.Clone(new RectangleF(i * width + 16, 16, width - 32, height - 32), PixelFormat.Undefined);
            return bitmap;
        }

        public static Bitmap GetBitmapMisc(IconResources.Icons icon)
        {
            return GetBitmap24(Properties.Resources.misc_icons, (int)icon);
        }

        public static Bitmap GetBitmapCommon(IconResources.Icons icon)
        {
            return GetBitmap24(Properties.Resources.common_icons, (int)icon - 100);
        }


        public static Bitmap GetBitmapMisc16(IconResources.Icons icon)
        {
            return GetBitmap16(Properties.Resources.misc_icons, (int)icon);
        }

        public static Bitmap GetBitmapCommon16(IconResources.Icons icon)
        {
            return GetBitmap16(Properties.Resources.common_icons, (int)icon - 100);
        }

        public enum Icons
        {
            User = 0,
            Attachment = 4,
            Doc = 19,
            Item = 78,
            Organization = 33,
            Account = 44,
            Suspended = 48,
            AddItem = 52,
            Balloon = 54,
            Locked = 64,
            Returned = 65,
            Checked = 80,
            Posting = 81,
            Employee = 88,
            Company = 89,
            Calendar = 100,
            RemoveItem = 105,
            Close = 114,
            Foler = 119,
            SelectedFolder = 120,
            Warehouse = 122,
            ChartOfAccount = 124,
            Contact = 129,
            Print = 131,
            Action = 134,
            Save = 138
        }


    }
}
