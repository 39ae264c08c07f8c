/*
 * Holds an image as a cell's content. Assigning a different image resizes the cell, through
 * OnDimensionsChanged when it has an owner and through UpdateSize otherwise. GetValue returns the
 * image, and Margin is fixed at 0.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TableLayout.Framework
{
    #region ImageCell

    internal class ImageCell : ContentItem
    {
        #region Members

        private Image m_Image;

        #endregion

        #region Construction

        public ImageCell(Container host, Image image)
        {
            SetOwner(host);
            Image = image;
        }

        public ImageCell(Image image)
            : this(null, image)
        {
        }

        public ImageCell(Container host)
            : this(host, null)
        {
        }

        public ImageCell()
            : this(null, null)
        {
        }

        #endregion

        #region Properties

        public Image Image
        {
            get
            {
                return m_Image;
            }
            set
            {
                // Images are compared by reference, so assigning the same instance again triggers
                // no resize.
                if (m_Image != value)
                {
                    m_Image = value;

                    if (HasOwner)
                        OnDimensionsChanged();
                    else
                        UpdateSize();
                }
            }
        }

        public override object GetValue()
        {
            return Image;
        }

        public override int Margin
        {
            get
            {
                return 0;
            }
        }

        #endregion
    }

    #endregion
}
