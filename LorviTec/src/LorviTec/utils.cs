using System;
using System.Windows.Forms;

namespace LorviTec
{
    //These are all the methods that I have coded mysef because .net alone does not have them
    public class utils
    {
        public utils() { }

        public uint RGB(uint R, uint G, uint B)
        {
            uint vbRGB;
            vbRGB = R + 256 * G + 256 * 256 * B;
            return vbRGB;
        }

        //Tells you the new dimensions for a photo that is to be placed inside a picture box
        //The max width and height is the size of the picturebox
        //The photoWidth or height is the size of the image (can be found by photo.Width,.....
        //The function returns the widht and height for the resized photo size

        public bool getLogoResizeDimension(int intMaxWidth, int intMaxHeight, int intPhotoWidth, int intPhotoHeight, out int intNewWidth, out int intNewHeight)
        {
            //If the size of the actual photo is zero then do nothing
            if ((intPhotoHeight == 0) || (intPhotoWidth == 0))
            {
                intNewWidth = 0;
                intNewHeight = 0;
                return false;
            }

            float maxWidth = (float)intMaxWidth;
            float maxHeight = (float)intMaxHeight;

            float photoWidth = (float)intPhotoWidth;
            float photoHeight = (float)intPhotoHeight;

            float widthScale = maxWidth / photoWidth;
            float heightScale = maxHeight / photoHeight;

            //If the image is taller than it is wide 
            //If we where only using one scale then very tall images would look really small inside picturebox that is wide

            if (widthScale <= heightScale)
            {
                intNewWidth = (int)Math.Floor(intPhotoWidth * widthScale);
                intNewHeight = (int)Math.Floor(intPhotoHeight * widthScale);
            }
            //If the image is wider than it is high
            //Only use the height scale, see note above
            else
            {
                intNewWidth = (int)Math.Floor(intPhotoWidth * heightScale);
                intNewHeight = (int)Math.Floor(intPhotoHeight * heightScale);
            }

            //Make sure that the resided photo width and height are larger than zero
            return (intNewWidth > 0 && intNewHeight > 0);
        }
    }
}
