using System;
using System.Windows;

namespace ColorPicker3D
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Started with the argument "materials", the program opens the material editor and viewer
        /// instead of MainWindow.
        /// </summary>
        protected override void OnStartup(StartupEventArgs e)
        {
            if (e.Args.Length > 0 && e.Args[0] == "materials")
            {
                StartupUri = new Uri("TestMaterialControl.xaml", UriKind.Relative);
            }

            base.OnStartup(e);
        }
    }
}
