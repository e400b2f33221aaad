///////////////////////////////////////////////////////////////////////////////
//	Filename	:VersionUp.cs
//	Create		:2009/Sep/14
//	Comment		:バージョンアップドライバ
///////////////////////////////////////////////////////////////////////////////

using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using log4net;


namespace Pridedor.Liger.Utils
{

    /// <summary>
    /// 	バージョンアップクラス
    /// </summary>
    public static class VersionUp
    {
        // ユーティリティーのログ出力用
        private static readonly ILog log = LogManager.GetLogger(
            MethodBase.GetCurrentMethod().DeclaringType);


        /// <summary>
        /// バージョンアップを実施
        /// </summary>
        /// <param name="sourceFileName">バージョンアップファイル名(フルパス)</param>
        /// <param name="checkVersion">バージョンアップ対象バージョン</param>
        /// <param name="XCOPYParams">XCopy引数(バージョンアップ対象ファイルの後まで)</param>
        /// <param name="status">バージョンステータス文字列(上書きの場合は「UP」)</param>
        /// <param name="isIndicate">インスストール後起動画面表示（「YES」or「NO」)</param>
        public static void DoUpdate(string sourceFileName, string checkVersion, string XCOPYParams, string status, string isIndicate)
        {
            // Runs xcopy only when CheckVersion reports that the file's version differs from
            // checkVersion or cannot be read; XCOPYParams is passed unchanged as the whole
            // argument string.
            try
            {
                //バージョンが一致している場合はxcopyでアップデートチェックが必要ないため終了する
                if (CheckVersion(sourceFileName, checkVersion))
                    return;

                var proc = new Process();
                //最終ターゲット
                proc.StartInfo.FileName = "xcopy.exe";
                proc.StartInfo.Arguments = XCOPYParams;         //xcopyに渡す引数
                // UseShellExecute false is what allows the standard streams to be redirected.
                proc.StartInfo.UseShellExecute = false;         //シェルの機能を使用しない
                proc.StartInfo.RedirectStandardInput = true;   //標準入力をリダイレクトする
                proc.StartInfo.RedirectStandardOutput = true;   //標準出力をリダイレクトする
                proc.StartInfo.CreateNoWindow = true;           // コンソール・ウィンドウを開かない

                proc.Start();                                  // プロセス開始
                // Closing input at once means any prompt from xcopy gets end-of-file instead of
                // waiting for a key. Reading all output before WaitForExit keeps a full output
                // pipe from blocking xcopy.
                proc.StandardInput.Close();
                proc.StandardOutput.ReadToEnd();
                proc.WaitForExit();                              // プロセス終了まで待機
            }
            catch (Exception e)
            {
                // The error is logged here and then passed on to the caller.
                log.Error("バージョンアップデートエラー", e);
                throw e;
            }
        }


        /// <summary>
        /// バージョンアップを実施
        /// </summary>
        /// <param name="sourceFileName">バージョンアップファイル名(フルパス)</param>
        /// <param name="checkVersion">バージョンアップ対象バージョン</param>
        /// <param name="XCopyParams">バージョンアップ対象ファイルの後まで含むXCopy引数文字列</param>
        public static void DoUpdate(string sourceFileName, string checkVersion, string XCopyParams)
        {
            // Copies in-process with FileUtil.CopyFiles instead of starting xcopy, again only when
            // the version check fails.
            try
            {
                //バージョンが一致している場合はxcopyでアップデートチェックが必要ないため終了する
                if (CheckVersion(sourceFileName, checkVersion))
                    return;

                char spc = ' ';
                // Splitting on single spaces takes the first token as source and the second as
                // destination and ignores the rest. For example, "C:\new C:\app /E" copies C:\new
                // into C:\app, and a path containing a space is cut at that space.
                string[] xcopyParamArray = XCopyParams.Split(spc);
                if (xcopyParamArray.Length < 2)
                {
                    // With fewer than two tokens nothing is copied and no exception reaches the
                    // caller; only a warning is logged.
                    log.WarnFormat("不正はコピーパラメータ {0}", XCopyParams);
                    return;
                }
                FileUtil.CopyFiles(xcopyParamArray[0], xcopyParamArray[1]);
            }
            catch (Exception e)
            {
                log.Error("バージョンアップデートエラー", e);
                throw e;
            }
        }


        /// <summary>
        /// バージョンチェック
        /// </summary>
        /// <param name="sourceFileName">バージョンチェック対象にファイル名(フルパス)</param>
        /// <param name="version">確認バージョン</param>
        public static bool CheckVersion(string sourceFileName, String version)
        {
            try
            {
                // GetVersionInfo throws FileNotFoundException for a missing file, which the catch
                // below treats as a mismatch.
                var fi = FileVersionInfo.GetVersionInfo(sourceFileName);

                return fi.FileVersion == version;
            }
            catch (FileNotFoundException)
            {
                // ファイルがない場合はとりあえずfalseを返す
                return false;
            }
            catch (Exception)
            {
                // Any other failure also counts as a mismatch, so DoUpdate goes on to copy.
                return false;
            }
        }
    }
}
