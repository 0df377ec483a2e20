/*
 * Runs the demo's main window in a message loop on an STA main thread.
 */
using System;
using System.Windows.Forms;

namespace I380CSharpDemo
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new I380CSharpDemo());
        }
    }
}
