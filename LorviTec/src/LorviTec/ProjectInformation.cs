/*
 * Keeps a project's projection text and its lists of image paths, and reports the sizes of those
 * lists plus the datum, units, coordinate system and spheroid read through a DataAbstraction
 * instance. Each count is read live from its list's Count, so it follows any list replaced through
 * a setter.
 */
using System.Collections.Generic;
using nameSpaceProjection;
using System.Windows.Forms;
using MapWinGIS;


namespace LorviTec
{
    public class ProjectInformation
    {
        private string projection;
        private List<string> images = new List<string>();
        /// <summary>
        /// Datum, Units, Coord_System and Spheroid read straight from this object on every call;
        /// nothing is cached here.
        /// </summary>
        private DataAbstraction da;
        private List<string> imagesExist = new List<string>();
        private List<string> imagesNE = new List<string>();
        private List<string> imgSame = new List<string>();
        private List<string> imgNS = new List<string>();
        private List<string> imgNO = new List<string>();
        private List<string> imgOverviews = new List<string>();

        public ProjectInformation()
        {
        }

        public string Projection
        {
            get { return projection; }
            set { projection = value; }
        }

        public List<string> Images
        {
            get { return images; }
            // Swapping in a new list changes ImageCount and No_of_Polys together, since both read
            // its Count.
            set { images = value; }
        }

        public List<string> Images_Exist
        {
            get { return imagesExist; }
            set { imagesExist = value; }
        }

        public int ImageCount
        {
            get { return images.Count; }
        }

        public int Image_Exist_Count
        {
            get { return imagesExist.Count; }
        }

        public int Image_NotExist_Count
        {
            get { return imagesNE.Count; }
        }

        public int Same_Projection_Count
        {
            get { return imgSame.Count; }
        }

        public int NotSame_Projection_Count
        {
            get { return imgNS.Count; }
        }

        public string Datum
        {
            get { return da.Datum; }
        }

        public string Units
        {
            get { return da.Units; }
        }

        public string Coord_System
        {
            get { return da.ProjCS; }
        }

        public string Spheroid
        {
            get { return da.Spheroid; }
        }

        public int No_of_Polys
        {
            // Gives the same number as ImageCount: the entry count of Images.
            get { return this.Images.Count; }
        }
    }
}
