using System;
using System.Windows.Forms;
using dalnoZa.Tools.ImageProcess;

namespace TbTone
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            TbAction form = new TbAction();
            // The first command-line argument, if given, is opened before the window appears.
            if (args.Length > 0)
                form.OpenPhoto(args[0]);
            Application.Run(form);
        }
    }
}
