/*
 * Shows a book whose pages are PNG images already on disk, named from a base name, ".Page", the
 * zero-based page index and ".png". The constructors only store that base name and the page count.
 * Window_Loaded then loads the images into myBook once the window exists. Navigation changes
 * myBook.CurrentSheetIndex through the two buttons or a double-click, and resizing rescales myBook
 * to the livreOuvert area.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Xps.Packaging;

namespace LecteurLivre
{
    /// <summary>
    /// Logique d'interaction pour Window1.xaml
    /// </summary>
    public partial class Window1 : Window
    {
        /// <summary>
        /// Base name of the PNG files, not an XPS path; it is also shown as the window title.
        /// </summary>
        private string _filename;
        public string Filename
        {
            get { return _filename; }
            set { _filename = value; }
        }

        private int _nbPage;
        public int NbPage
        {
            get { return _nbPage; }
            set { _nbPage = value; }
        }

        public Window1(string filename,int nbPage)
        {
            InitializeComponent();
            Filename = filename;
            NbPage = nbPage;
        }

        /// <summary>
        /// Ouvre le lecteur à la taille d'une feuille de deux pages de pageWidth x pageHeight.
        /// </summary>
        public Window1(string filename, int nbPage, double pageHeight, double pageWidth)
            : this(filename, nbPage)
        {
            // Two pages sit side by side, so the width is doubled while the height stays that of a
            // single page.
            Width = 2 * pageWidth;
            Height = pageHeight;
        }

       

        private void Window_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            myBook.Height = this.livreOuvert.ActualHeight * 0.97;
            myBook.Width = this.livreOuvert.ActualWidth * 0.91;
            myBook.Items.MoveCurrentToPosition(myBook.CurrentSheetIndex);
        }

        private void myBook_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A double-click right of the book's middle moves one sheet forward, and any other
            // double-click moves one sheet back.
            if(e.GetPosition(myBook).X>myBook.Width/2) myBook.CurrentSheetIndex += 1;
            else myBook.CurrentSheetIndex -= 1;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            for (int i = 0; i < NbPage; i++)
            {
                String filename = Filename + ".Page" + i + ".png";
                var image = new UCPng(filename);
                myBook.Items.Add(image);
            }
            this.Title = Filename;
            // A single page needs no navigation, so both buttons are hidden.
            if (NbPage == 1)
            {
                this.buttonNext.Visibility = System.Windows.Visibility.Hidden;
                this.buttonPrevious.Visibility = System.Windows.Visibility.Hidden;
            }
        }

      

        private void Window_Closed(object sender, EventArgs e)
        {
        }

        private void buttonPrevious_Click(object sender, RoutedEventArgs e)
        {
            if (myBook.CurrentSheetIndex > 0)
            {
                myBook.CurrentSheetIndex -= 1;
            }
        }

        private void buttonNext_Click(object sender, RoutedEventArgs e)
        {
            // Integer division sets the limit: with 5 pages it is 2, so the index can rise from 0
            // up to 2 and no further.
            if (myBook.CurrentSheetIndex < NbPage / 2)
            { 
            myBook.CurrentSheetIndex += 1;
            }
        }
    }
}
