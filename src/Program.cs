/*
 * Runs the upgrade window on a single-threaded apartment thread, which Windows Forms dialogs
 * require.
 */
using System;
using System.Windows.Forms;
using 第三代915发卡器V2.FormUI;

namespace 第三代915发卡器V2
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new UpgradeForm());
        }
    }
}
