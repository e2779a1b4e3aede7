using System;
using System.IO;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace LecteurLivre
{
    /// <summary>
    /// Logique d'interaction pour UCPng.xaml
    /// </summary>
    public partial class UCPng : UserControl
    {
        /// <summary>
        /// Affiche l'image PNG du chemin donné, relatif au répertoire courant où XPSConvertion
        /// l'a écrite ; une Uri relative serait cherchée dans les ressources de l'application.
        /// </summary>
        public UCPng(string filename)
        {
            InitializeComponent();
            image1.Source = new BitmapImage(new Uri(Path.GetFullPath(filename)));
        }
    }
}
