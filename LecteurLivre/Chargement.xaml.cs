using System.Windows;
using System.Windows.Controls;

namespace LecteurLivre
{
    /// <summary>
    /// Logique d'interaction pour Chargement.xaml
    /// </summary>
    public partial class Chargement : Window
    {
        /// <summary>
        /// Loading window holding only an image and a label.
        /// </summary>
        public Chargement()
        {
            InitializeComponent();
        }
    }
}
