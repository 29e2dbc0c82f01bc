/*
 * Holds a PDF recognition result: scale text, paper size, page height and width, contours and
 * floor count. DeepCopy copies each contour through the contour's own copy. GetActualScale derives
 * a scale from the paper and page sizes, and GetMaxId finds the highest contour id.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Models.Norratec
{
    public sealed class PdfRecognitionResponseData : IDeepCopy<PdfRecognitionResponseData>
    {
        public string scale { get; set; }

        public string paper_size { get; set; }

        public double pdf_height { get; set; }

        public double pdf_width { get; set; }

        public List<PdfRecogContour> contours { get; set; }

        public int FloorNums { get; set; }

        public PdfRecognitionResponseData DeepCopy()
        {
            PdfRecognitionResponseData data = new PdfRecognitionResponseData()
            {
                scale = scale,
                paper_size = paper_size,
                pdf_height = pdf_height,
                pdf_width = pdf_width,
                contours = contours?.Select(o => o.DeepCopy()).ToList()
            };

            data.FloorNums = FloorNums;

            return data;
        }

        public double GetActualScale()
        {
            Dictionary<string, (float Width, float Height)> SheetFormatInMeter = new Dictionary<string, (float W, float H)>
            {
                { "A1", (0.594f, 0.841f) },
                { "A2", (0.420f, 0.594f) },
                { "A3", (0.297f, 0.420f) },
                { "A4", (0.210f, 0.297f) },
                { "A0", (0.841f, 1.189f) },
            };

            // Without a known paper size, scale must itself parse as a number; a null scale throws
            // ArgumentNullException. Keys match case-sensitively, so "a4" takes this path.
            if (paper_size == null || !SheetFormatInMeter.ContainsKey(paper_size))
            {
                return double.Parse(scale, NumberStyles.Any, CultureInfo.InvariantCulture);
            }
            (float Width, float Height) size = SheetFormatInMeter[paper_size];
            // Sheet meters divided by page width plus height. For example, A4 on a 595 by 842 page
            // gives 0.507 / 1437 ≈ 0.000353, and a zero page size gives infinity.
            double preScale = (size.Width + size.Height) / (pdf_height + pdf_width);
            double postScale = 1d;
            // TryParse leaves 0 on failure, so this resets it to 1 and an unreadable scale keeps
            // preScale as it is. A scale of "100" gives ≈ 0.0353.
            if (!double.TryParse(scale, NumberStyles.Any, CultureInfo.InvariantCulture, out postScale))
            {
                postScale = 1d;
            }

            return (preScale) * postScale;
        }

        public int GetMaxId()
        {
            // Returns 0 for a null or empty list, otherwise the largest id, even if it is
            // negative.
            int id = 0;

            if (contours != null && contours.Count > 0)
            {
                id = contours.Max(o => o.id);
            }
            return id;
        }
    }
}
