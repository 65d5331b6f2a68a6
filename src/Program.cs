using System;
using System.Windows.Forms;

namespace Working_Memory_Test
{
    static class Program
    {
        // opens Form1 as the main form, as the VB application framework did:
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(new Form1());
        }
    }
}
