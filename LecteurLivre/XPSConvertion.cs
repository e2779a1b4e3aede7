/*
 * Renders the pages of an XPS document to PNG files, one file per page. SaveXpsPageToBitmap opens
 * the document read-only and takes the page count of the first document in its sequence. For each
 * index it gets the page from the sequence's paginator, draws its visual into a 96 DPI bitmap and
 * writes it as name.PageN.png. The size of page 0 goes into PageHeight and PageWidth, and the
 * count is both stored in PageCount and returned.
 */
using System.IO;
using System.Windows.Xps.Packaging;
using System.Windows.Documents;
using System.Windows.Media.Imaging;
using System.Windows.Media;

namespace LecteurLivre
{
    public class XPSConvertion
    {

        // Fonction d'enregistrement des pages d'un XPS en PNG
        // Paramètres : - xpsFileName : Chemin + Nom de fichier XPS
        //              - name : Nom de base des fichiers PNG

        private string _fileName;
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        private int _pageCount;
        public int PageCount
        {
            get { return _pageCount; }
            set { _pageCount = value; }
        }

        // Taille de l'image de la page 0, en pixels à 96 DPI
        private double _pageHeight;
        public double PageHeight
        {
            get { return _pageHeight; }
            set { _pageHeight = value; }
        }

        private double _pageWidth;
        public double PageWidth
        {
            get { return _pageWidth; }
            set { _pageWidth = value; }
        }
        public XPSConvertion(string filename)
        {
            FileName = filename;
            PageCount = 0;
        }
        public int SaveXpsPageToBitmap(string xpsFileName, string name)
        {
            XpsDocument xpsDocument = new XpsDocument(xpsFileName, FileAccess.Read);
            FixedDocumentSequence fixedDocSeq = xpsDocument.GetFixedDocumentSequence();
            // Only the first document of the sequence is counted; if it has no pages, the loop
            // never runs, no file is written and 0 is returned.
            PageCount = fixedDocSeq.References[0].GetDocument(false).Pages.Count;

            for (int i = 0; i < PageCount; i++)
            {
                DocumentPage documentPage = fixedDocSeq.DocumentPaginator.GetPage(i);
                // Sizes are truncated to whole pixels, so 793.7 x 1122.5 becomes 793 x 1122; at 96
                // DPI one device-independent unit is one pixel.
                RenderTargetBitmap targetBitmap = new RenderTargetBitmap
                    (
                        (int)(documentPage.Size.Width), (int)(documentPage.Size.Height),
                        96, 96, PixelFormats.Pbgra32
                    );

                targetBitmap.Render(documentPage.Visual);
                if (i == 0)
                {
                    PageHeight = targetBitmap.Height;
                    PageWidth = targetBitmap.Width;
                }

                PngBitmapEncoder bitmapEncoder = new PngBitmapEncoder();
                bitmapEncoder.Frames.Add(BitmapFrame.Create(targetBitmap));

                // FileMode.Create overwrites any PNG left by an earlier conversion under the same
                // name.
                FileStream fs = new FileStream(name + ".Page" + i + ".png", FileMode.Create, FileAccess.Write);
                bitmapEncoder.Save(fs);
                fs.Close();
            }
            // Libère le fichier XPS, qui resterait sinon verrouillé.
            xpsDocument.Close();
            return PageCount;
        }
    }
}
