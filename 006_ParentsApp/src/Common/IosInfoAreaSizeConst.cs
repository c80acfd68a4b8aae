/*
 * Holds fixed layout heights and screen-size thresholds for iOS info areas, grouped into
 * non-zoomed and zoomed thresholds, pickup list sizes and list-screen sizes.
 */
namespace ParentsApp.Common
{
    public class IOSInfoAreaSizeConst
    {
        public IOSInfoAreaSizeConst()
        {

        }

        //非ズーム
        public static readonly double OTHER_H = 40;

        public static readonly double THRESHOLD_SIZE_S = 720;
        public static readonly double THRESHOLD_SIZE_M = 860;

        //ズーム
        public static readonly double THRESHOLD_SIZE_ZOOM_S = 640;
        /// <summary>
        /// Zoomed thresholds sit 80 below the non-zoomed ones: 720 becomes 640 and 860 becomes 780.
        /// </summary>
        public static readonly double THRESHOLD_SIZE_ZOOM_M = 780;

        //pickup用
        public static readonly double PICKUP_BANNER_H_RATIO = 0.42;
        public static readonly double PICKUP_ONE_CELL_H = 113;
        /// <summary>
        /// Two-cell heights step through S, M and L; each with-comment variant is 20 taller, and
        /// standard is 20 taller than zoomed, so S runs 180, 200 with comment, 200 standard and 220
        /// standard with comment.
        /// </summary>
        public static readonly double PICKUP_TWO_CELL_H_ZOOMED_S = 180;
        public static readonly double PICKUP_TWO_CELL_H_ZOOMED_M = 185;
        public static readonly double PICKUP_TWO_CELL_H_ZOOMED_L = 200;

        public static readonly double PICKUP_TWO_CELL_WITH_COMMENT_H_ZOOMED_S = 200;
        public static readonly double PICKUP_TWO_CELL_WITH_COMMENT_H_ZOOMED_M = 205;
        public static readonly double PICKUP_TWO_CELL_WITH_COMMENT_H_ZOOMED_L = 220;

        public static readonly double PICKUP_TWO_CELL_H_STANDARD_S = 200;
        public static readonly double PICKUP_TWO_CELL_H_STANDARD_M = 205;
        public static readonly double PICKUP_TWO_CELL_H_STANDARD_L = 220;

        public static readonly double PICKUP_TWO_CELL_WITH_COMMENT_H_STANDARD_S = 220;
        public static readonly double PICKUP_TWO_CELL_WITH_COMMENT_H_STANDARD_M = 225;
        public static readonly double PICKUP_TWO_CELL_WITH_COMMENT_H_STANDARD_L = 240;
        public static readonly double PICKUP_TITLE_CELL_H = 55;
        /// <summary>
        /// Title cells are 55 whether or not any article follows.
        /// </summary>
        public static readonly double PICKUP_TITLE_CELL_NO_ARTICLE_H = 55;
        public static readonly double PICKUP_EMPTY_CELL_H = 250;

        //一覧画面用
        public static readonly double EDUCATION_FILTER_H = 113;
        /// <summary>
        /// List-screen sizes match the pickup ones: 113 for a single cell, 55 for a title and 250
        /// for the empty cell.
        /// </summary>
        public static readonly double EDUCATION_ONE_CELL_H = 113;
        public static readonly double EDUCATION_TITLE_CELL_H = 55;
        public static readonly double EDUCATION_EMPTY_CELL_H = 250;
    }
}
