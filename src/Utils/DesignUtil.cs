///////////////////////////////////////////////////////////////////////////////
//	Filename	:DesignUtil.cs
//	Create		:2009/Oct/22
//	Comment		:設計ユーティリティ
///////////////////////////////////////////////////////////////////////////////
using System.Windows.Forms;

namespace Pridedor.Liger.Utils
{
    /// <summary>
    /// 設計ユーティリティークラス
    /// </summary>
    public class DesignUtil
    {
        /// <summary>
        /// Applies a fixed read-only list style to an existing DataGridView by setting properties
        /// only; it adds no columns or data, and calling it again sets the same values. Users can
        /// select whole rows, several at once, and can reorder or resize columns. They cannot add,
        /// delete or edit rows, or change row heights. StandardTab makes Tab move focus to the next
        /// control instead of the next cell. Clipboard copies include column header text, and row
        /// heights follow the content of all cells.
        /// </summary>
        public static void SetDataGridViewProperties4List(DataGridView dgv)
        {
            //行は追加できないようにする
            dgv.AllowUserToAddRows = false;

            //行は削除できないようにする
            dgv.AllowUserToDeleteRows = false;

            //列は順序を移動できるようにする
            dgv.AllowUserToOrderColumns = true;

            //列幅を編集可能にするかの指定
            dgv.AllowUserToResizeColumns = true;

            //行はリサイズを行わないようにする
            dgv.AllowUserToResizeRows = false;

            //コピー取得時にヘッダを含める
            dgv.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;

            //ヘッダの高さをセルに合わ畝る
            dgv.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;

            //複数行を選択可能にする
            dgv.MultiSelect = true;

            //読み取り専用
            dgv.ReadOnly = true;

            //行見出の幅をサイズ変更不可することを示す値を取得または設定
            dgv.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

            //1行単位での選択
            dgv.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            //Tabで次のコントロールに移る
            dgv.StandardTab = true;

            //セルが Tab オーダーに含まれるようにする
            dgv.TabStop = true;

            //行の高さを自動認識にする
            dgv.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

            //スクロールバーを表示する
            dgv.ScrollBars = ScrollBars.Both;

            //列見出を中央揃えにする
            dgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

            //見出部を表示にする
            dgv.ColumnHeadersVisible = true;

            //行見出を表示しない
            dgv.RowHeadersVisible = false;

            //Tool Tip を表示する
            dgv.ShowCellToolTips = true;
        }
    }
}
