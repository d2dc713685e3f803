using System.Collections.Generic;

namespace ConvertExcelToVideo4dots
{
    /// <summary>
    /// The slides of one workbook whose stay duration or transition differ from the main window's.
    /// </summary>
    public class SlideExceptionSlide
    {
        public string Filepath = "";
        public List<string> ImageFilepaths = new List<string>();
        public List<SlideExceptionImageTranstion> ImageTransitionExceptions = new List<SlideExceptionImageTranstion>();
        public List<SlideExceptionStayDuration> StayDurationExceptions = new List<SlideExceptionStayDuration>();
    }

    public class SlideExceptionImageTranstion
    {
        public int SlideNumber;
        public int ImageTransition;
    }

    public class SlideExceptionStayDuration
    {
        public int SlideNumber;
        public decimal StayDuration;
    }
}
