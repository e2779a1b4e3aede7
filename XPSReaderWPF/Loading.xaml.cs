using System.Windows;
using System.Windows.Controls;

namespace XPSReaderWPF
{
    /// <summary>
    /// Logique d'interaction pour Loading.xaml
    /// </summary>
    public partial class Loading : Window
    {
        public Loading()
        {
            // Shown modelessly by ChooseXPS during conversion, then closed.
            InitializeComponent();
        }
    }
}
