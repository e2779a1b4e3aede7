using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Controls.Primitives;
using Microsoft.Win32;
using System.IO;
using LecteurLivre;


namespace XPSReaderWPF
{
    /// <summary>
    /// Logique d'interaction pour ChooseXPS.xaml
    /// </summary>
    public partial class ChooseXPS : Window
    {
        // Private field
        private string _filename;

        // accessor
        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }

        // Constructor
        public ChooseXPS()
        {
            InitializeComponent();
        }

        // Method to load the XPS File
        private void btBrowse_Click(object sender, RoutedEventArgs e)
        {
            string imageBaseName = "";
            string[] folderSplit;
            char[] splitChar = { '\\', ':' };
            int pageCount = 0;
            double pageHeight;
            double pageWidth;
            int i = 0;

            // File choice are given
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "XPS Document|*.xps";
            if (dlg.ShowDialog() == true)
            {
                Filename = dlg.FileName;
                // The full path without its extension, with backslash and colon turned into "_",
                // e.g. "C:\Docs\report.xps" gives "C__Docs_report", so two documents of the same
                // name in two folders never share their page images.
                folderSplit = Path.ChangeExtension(Filename, null).Split(splitChar);
                imageBaseName = string.Join("_", folderSplit);

                // imageBaseName holds no directory, so page images are checked relative to the
                // current directory; page 0 existing decides reuse over conversion.
                try
                {
                    // Application visibility
                    this.Visibility = Visibility.Hidden;

                    // If conversion files don't exist
                    if (!File.Exists(imageBaseName + ".Page" + i + ".png"))
                    {
                        // Lauch of the loading window
                        Loading wLoading = new Loading();
                        wLoading.Show();

                        // XPS document conversion and return of the page count and the dimensions
                        XPSConvertion converter = new XPSConvertion(Filename);
                        // This value and the count from cached files both reach Window1 as
                        // pageCount, so they must mean the same thing.
                        pageCount = converter.SaveXpsPageToBitmap(Filename, imageBaseName);
                        pageHeight = converter.PageHeight;
                        pageWidth = converter.PageWidth;

                        // Closure of the loading window
                        wLoading.Close();
                    }
                    else
                    {
                        // Creation of an image
                        BitmapImage b = new BitmapImage();
                        b.BeginInit();
                        // A relative Uri would be looked up in the application's resources.
                        b.UriSource = new Uri(Path.GetFullPath(imageBaseName + ".Page" + i + ".png"));
                        b.EndInit();

                        // Get the dimensions
                        // Only page 0 is measured.
                        pageHeight = b.Height;
                        pageWidth = b.Width;

                        // Counts consecutive files from Page0 and stops at the first gap, e.g.
                        // Page0 to Page4 give 5.
                        while (File.Exists(imageBaseName + ".Page" + i + ".png"))
                        {
                            i++;
                        }
                        pageCount = i;
                    }

                    // Open the Reader with the right informations
                    Window1 rXPS = new Window1(imageBaseName, pageCount, pageHeight, pageWidth);
                    rXPS.ShowDialog();
                    this.Visibility = Visibility.Visible;
                }
                catch
                {
                    // Any exception in the block, including from the reader window, ends the
                    // application.
                    MessageBox.Show("There is a problem during the XPS document conversion.");
                    Application.Current.Shutdown();
                }
            }
        }
    }
}
