// Stand-in for the Book control of WPFMitsuControls, an outside page-turning book control that
// no registry serves. It holds only what LecteurLivre's Window1 uses and turns with no animation.
using System;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;

namespace WPFMitsuControls
{
    /// <summary>
    /// Shows its items as the pages of an open book, one sheet at a time: sheet k shows page 2k-1
    /// on the left and page 2k on the right, sheet 0 shows page 0 alone.
    /// </summary>
    public class Book : ItemsControl
    {
        public Book()
        {
            ItemsPanel = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(SheetPanel)));
        }

        private int _currentSheetIndex;
        /// <summary>
        /// Index of the sheet shown, kept within 0 … Items.Count / 2 whatever is set.
        /// </summary>
        public int CurrentSheetIndex
        {
            get { return _currentSheetIndex; }
            set
            {
                _currentSheetIndex = Math.Max(0, Math.Min(value, Items.Count / 2));
                ShowSheet();
            }
        }

        protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            // Clamps the index again and shows the current sheet with the new pages.
            CurrentSheetIndex = CurrentSheetIndex;
        }

        /// <summary>
        /// Collapses every page but the two of the current sheet; the pages are controls, so
        /// each item is its own container.
        /// </summary>
        private void ShowSheet()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                UIElement page = Items[i] as UIElement;
                if (page != null)
                {
                    bool shown = i == 2 * CurrentSheetIndex - 1 || i == 2 * CurrentSheetIndex;
                    page.Visibility = shown ? Visibility.Visible : Visibility.Collapsed;
                }
            }
        }
    }

    /// <summary>
    /// Lays out the pages of a Book: odd pages in the left half, even pages in the right half.
    /// </summary>
    public class SheetPanel : Panel
    {
        protected override Size MeasureOverride(Size availableSize)
        {
            foreach (UIElement page in InternalChildren)
            {
                page.Measure(new Size(availableSize.Width / 2, availableSize.Height));
            }
            return new Size(double.IsInfinity(availableSize.Width) ? 0 : availableSize.Width,
                double.IsInfinity(availableSize.Height) ? 0 : availableSize.Height);
        }

        protected override Size ArrangeOverride(Size finalSize)
        {
            double half = finalSize.Width / 2;
            for (int i = 0; i < InternalChildren.Count; i++)
            {
                InternalChildren[i].Arrange(new Rect(i % 2 == 1 ? 0 : half, 0, half, finalSize.Height));
            }
            return finalSize;
        }
    }
}
