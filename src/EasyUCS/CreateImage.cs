/*
 * Converts System.Drawing images and icons to Inventor IPictureDisp pictures, and back, by
 * reaching AxHost's protected static picture converters through a private subclass. The public
 * ImageConverter wrappers turn any exception into a null result, so callers receive null when no
 * picture could be made.
 */
using System;
using System.Drawing;
using Microsoft.Win32;

namespace EasyUCS
{
    public static class ImageConverter
    {
        public static Inventor.IPictureDisp ConvertImageToIPictureDisp(System.Drawing.Image image)
        {
            try
            {
                return ImageConverterUtilities.ToIPictureDisp(image);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static Inventor.IPictureDisp ConvertIconToIPictureDisp(System.Drawing.Icon icon)
        {
            // A null icon gives a null picture, which lets a button definition be created with no
            // image.
            if (icon == null)
                return null;

            try
            {
                // The temporary bitmap exists only for the conversion and is disposed as soon as
                // ToIPictureDisp returns.
                using (var bmp = icon.ToBitmap())
                {
                    return ImageConverterUtilities.ToIPictureDisp(bmp);
                }
            }
            catch (Exception)
            {
                return null;
            }
        }
    }

    static class ImageConverterUtilities
    {
        public static Inventor.IPictureDisp ToIPictureDisp(System.Drawing.Image image)
        {
            return AxHostConverter.GetIPictureDisp(image);
        }

        public static System.Drawing.Image ToImage(Inventor.IPictureDisp picturedDisp)
        {
            return AxHostConverter.GetImageFromIPictureDisp(picturedDisp);
        }

        /// <summary>
        /// Subclassing AxHost is what gives access to its protected static
        /// GetIPictureDispFromPicture and GetPictureFromIPictureDisp. The private constructor means
        /// no instance is ever created.
        /// </summary>
        private class AxHostConverter : System.Windows.Forms.AxHost
        {
            private AxHostConverter()
                :
                base(string.Empty)
            {
            }

            public static Inventor.IPictureDisp GetIPictureDisp(System.Drawing.Image image)
            {
                return (Inventor.IPictureDisp)GetIPictureDispFromPicture(image);
            }

            public static System.Drawing.Image GetImageFromIPictureDisp(Inventor.IPictureDisp pictureDisp)
            {
                return GetPictureFromIPictureDisp(pictureDisp);
            }
        }
    }

}
