using System;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using Telririx.Common.MsuResources;

namespace Telririx.Msupc1 {
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public partial class AboutWindow : Window {
        public AboutWindow() {
            InitializeComponent();
        }


        private void AboutWindow_Loaded(object sender, RoutedEventArgs e) {

            Assembly thisAssembly = Assembly.GetEntryAssembly();

            string product = "PC-MSU";
            // Each lookup keeps its fallback unless the attribute exists, and only the first
            // instance is read.
            object[] attr = thisAssembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            if (attr != null && attr.Length > 0) {
                product = ((AssemblyProductAttribute)attr[0]).Product;
            }

            string version = "-";
            attr = thisAssembly.GetCustomAttributes(typeof(AssemblyInformationalVersionAttribute), false);
            if (attr != null && attr.Length > 0) {
                version = String.Format("{0} ({1})", ((AssemblyInformationalVersionAttribute)attr[0]).InformationalVersion, thisAssembly.GetName().Version);
            }

            string copyright = "-";
            attr = thisAssembly.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
            if (attr != null && attr.Length > 0) {
                copyright = ((AssemblyCopyrightAttribute)attr[0]).Copyright;
            }

            string desc = "";
            attr = thisAssembly.GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
            if (attr != null && attr.Length > 0) {
                desc = ((AssemblyDescriptionAttribute)attr[0]).Description;
            }

            Stream iconFile = new MemoryStream();
            // The first command-line argument is the executable path, and the colour of its
            // top-left pixel is then made transparent.
            System.Drawing.Bitmap bitmap = System.Drawing.Icon.ExtractAssociatedIcon(Environment.GetCommandLineArgs()[0]).ToBitmap();
            bitmap.MakeTransparent(bitmap.GetPixel(0, 0));
            bitmap.Save(iconFile, ImageFormat.Bmp);
            iconFile.Seek(0, SeekOrigin.Begin);

            BmpBitmapDecoder btmDec = new BmpBitmapDecoder(iconFile, BitmapCreateOptions.None, BitmapCacheOption.None);

            // The cast assumes Application.Current is this application's App, and otherwise throws
            // InvalidCastException.
            App mcsApp = ((App)System.Windows.Application.Current);

            imgAppIcon.Source = btmDec.Frames[0];
            lblAppProduct.Content = product;
            lblAppVersion.Content = "Version  " + version;
            tbInstallKey.Text = mcsApp.InstallKey;
            lblCopyright.Content = copyright;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e) {
            try {
                // Setting DialogResult closes a window shown with ShowDialog, and any exception
                // from the setter is discarded.
                DialogResult = true;
            } catch { }
        }

    }
}
