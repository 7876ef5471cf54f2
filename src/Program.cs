/*
 * Entry point: runs the SnowStorm form's message loop until it closes.
 */
namespace SnowStorm
{
    using System;
    using System.Windows.Forms;

    internal static class Program
    {
        [MTAThread]
        private static void Main()
        {
            Application.Run(new SnowStorm());
        }
    }
}
