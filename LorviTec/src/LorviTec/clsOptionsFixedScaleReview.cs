/*
 * Keeps two process-wide integer settings, slider increments and slider steps, behind static
 * properties with no range checks; both are 0 until assigned.
 */
namespace LorviTec
{
    class clsOptionsFixedScaleReview
    {
        private static int _dblSliderIncrements;
        private static int _dblSliderSteps;

        public static int dblSliderIncrements
        {
            get
            { 
                return _dblSliderIncrements;
            }
            set
            { 
                _dblSliderIncrements = value;
            }
        }

        public static int dblSliderSteps
        {
            get
            { 
                return _dblSliderSteps;
            }
            set
            { 
                _dblSliderSteps = value;
                }
        }
    }
}
