/*
 * Entry point that runs the login form as the application's main window.
 */
using System;
using System.Windows.Forms;

namespace WelriBex
{
    static class Program
    {
        [MTAThread]
        static void Main()
        {
            Application.Run(new login());
        }
    }
}
