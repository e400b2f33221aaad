using System.Threading;
using System.Windows.Forms;

namespace StrategyStudio.Dialogs
{
  /// <summary>
  /// Pairs a worker thread with the argument passed to it.
  /// </summary>
  class ThreadStartInfo
  {
    public Thread GetPSVInfoThread;
    public object argument;
  }

  /// <summary>
  /// 비활성화 가능한 datagridview 버튼 컬럼
  /// </summary>
  public class DataGridViewDisableButtonColumn : DataGridViewButtonColumn
  {
    /// <summary>
    /// 셀 템플릿 설정
    /// </summary>
    public DataGridViewDisableButtonColumn()
    {
      // Every cell in this column is created from the disable-capable button cell.
      this.CellTemplate = new DataGridViewDisableButtonCell();
    }
  }

}
