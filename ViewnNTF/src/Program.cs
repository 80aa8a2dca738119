/*
 * Starts the preview tool: builds the main form, opens any file named on the command line, then
 * runs the message loop until that form closes.
 */
using System;
using System.Windows.Forms;

namespace ViewnNTF
{
    static class Program
    {
        /// <summary>
        /// 预览工具的入口：命令行给出的文件（路径中有空格时会被拆成几个参数，这里再拼回去）直接打开。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            BHMainForm form = new BHMainForm();
            if (args.Length > 0)
            {
                // All arguments are joined with single spaces and treated as one path, so a path
                // split at its spaces is whole again.
                form.OpenFile(string.Join(" ", args));
            }
            Application.Run(form);
        }
    }
}
