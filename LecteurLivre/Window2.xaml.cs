using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Xps.Packaging;
using Microsoft.Win32;
using System.IO;
using System.Windows.Threading;

namespace LecteurLivre
{
    /// <summary>
    /// Logique d'interaction pour Window2.xaml
    /// </summary>
    public partial class Window2 : Window
    {
        ///
        ///Constructeur de la fenêtre d'accueil
       ///
        public Window2()
        {
            InitializeComponent();
        }

        ///
        ///Fonction de sélection d'un XPS à lire
        ///
        private string _filename;
        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }
        private void button1_Click(object sender, RoutedEventArgs e)
        {
            //OpenFile
            string name = "";
            char[] charSeparators = new char[] { '\\', ':' };
            int pageCount = 0;
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "XPS Document|*.xps";
            if (dlg.ShowDialog() == true)
            {
                Filename = dlg.FileName;
                string[] result;
                result = Path.ChangeExtension(Filename, null).Split(charSeparators);
                // Le chemin complet sans l'extension, "\" et ":" changés en "_", p. ex.
                // "C:\docs\livre.xps" donne "C__docs_livre" : deux XPS de même nom dans deux
                // dossiers n'ont pas les mêmes PNG, écrits dans le répertoire courant.
                name = string.Join("_", result);
                Chargement chargement = null;
                try
                {
                    // The home window stays hidden during conversion and reading.
                    this.Visibility = Visibility.Hidden;
                    // Only the presence of Page0 decides whether the XPS is converted again.
                    if (!File.Exists(name + ".Page0.png"))
                    {
                        // La fenêtre "Chargement..." reste affichée pendant la conversion.
                        chargement = new Chargement();
                        chargement.Show();
                        XPSConvertion xpsconv = new XPSConvertion(Filename);
                        
                        pageCount = xpsconv.SaveXpsPageToBitmap(Filename, name);
                        chargement.Close();
                    }
                    else
                    {
                        int i = 0;
                        while (File.Exists(name + ".Page" + i + ".png")) { i++; }
                        // pageCount gets the number of consecutive page files found from Page0.
                        pageCount = i;
                    }
                    Window1 window1 = new Window1(name, pageCount);
                    // ShowDialog blocks until the reader is closed, then the home window is shown
                    // again.
                    window1.ShowDialog();
                    this.Visibility = Visibility.Visible;
                }
                catch
                {MessageBox.Show("Attention problème pendant la conversion !");
                    // Une conversion en échec ne laisse pas la fenêtre "Chargement..." ouverte.
                    if (chargement != null) chargement.Close();
                    this.Visibility = Visibility.Visible;
                }
            }
        }
    }
}
