/*
 * Defines the selector's event types and a comparer that sorts list view items by one column. The
 * comparer reads that column's text from both items, compares them as decimals when both parse and
 * otherwise as current-culture strings, then flips the sign for descending order.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace UI.Win.Folders.Selectors
{
    /// <summary>
    /// 选中列表项事件：参数为列表中选中的项，每项的 Tag 为实体或文件夹。
    /// </summary>
    public delegate void ItemSelectedHandler(ListView.SelectedListViewItemCollection items);

    /// <summary>
    /// 检索事件参数
    /// </summary>
    public class SearchEventArgs : EventArgs
    {
        #region 属性

        private string _Keyword;

        public string Keyword
        {
            get { return _Keyword; }
        }

        #endregion

        public SearchEventArgs(string keyword)
        {
            _Keyword = keyword;
        }
    }

    /// <summary>
    /// 列表排序：按列文本比较，数字列按数值比较。
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        private int _Column;

        private SortOrder _Order;

        public ListViewItemComparer(int column, SortOrder order)
        {
            _Column = column;
            _Order = order;
        }

        public int Compare(object x, object y)
        {
            string a = Text(x as ListViewItem);
            string b = Text(y as ListViewItem);
            decimal da, db;
            int result;
            // Both texts must parse: "10" versus "9" compares 10 > 9, whereas text order would put
            // "10" first; "10" versus "abc" falls back to text.
            if (decimal.TryParse(a, out da) && decimal.TryParse(b, out db))
            {
                result = da.CompareTo(db);
            }
            else
            {
                result = string.Compare(a, b, StringComparison.CurrentCulture);
            }
            return _Order == SortOrder.Descending ? -result : result;
        }

        private string Text(ListViewItem item)
        {
            if (item == null) return string.Empty;
            if (_Column == 0) return item.Text;
            // Column 0 is the item's own text; a null item or a column past its subitems reads as
            // empty text.
            return _Column < item.SubItems.Count ? item.SubItems[_Column].Text : string.Empty;
        }
    }
}
