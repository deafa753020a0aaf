/*
 * Sorts ListView rows by the text of one column. Each column has a flag that flips every time that
 * column is selected, so selecting the same column again reverses the direction.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace BtjGraph
{
    /// <summary>
    /// リストビュー用ソート処理
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        private int m_Column;
        /// <summary>
        /// true:降順 false:昇順
        /// </summary>
        public bool[] Orders;

        /// <summary>
        /// Setting a column toggles its flag. All flags start false, so the first selection gives
        /// ascending order and the second gives descending. An index at or past Orders.Length is
        /// stored but not toggled.
        /// </summary>
        public int Column
        {
            set
            {
                m_Column = value;
                if (value < Orders.Length)
                {
                    Orders[value] = !Orders[value];
                }
            }
        }

        public bool AlwaysAscending
        {
            get; private set;
        }

        public ListViewItemComparer(int num, bool alwaysAscending=false)
        {
            Orders = new bool[num];
            AlwaysAscending = alwaysAscending;
        }

        public int Compare(object ox, object oy)
        {
            ListViewItem lvix = (ListViewItem)ox;
            ListViewItem lviy = (ListViewItem)oy;
            // A true flag or AlwaysAscending compares x to y, which sorts ascending; otherwise the
            // arguments are swapped to sort descending. The comparison is culture-sensitive string
            // order, so "10" sorts before "9".
            if (Orders[m_Column] || AlwaysAscending)
            {
                return String.Compare(lvix.SubItems[m_Column].Text, lviy.SubItems[m_Column].Text);
            }
            else
            {
                return String.Compare(lviy.SubItems[m_Column].Text, lvix.SubItems[m_Column].Text);
            }
        }
    }
}
