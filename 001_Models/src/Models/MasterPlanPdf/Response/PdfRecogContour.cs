/*
 * Holds one recognized contour from a PDF, with its id, label, name, nested point lists and props.
 * DeepCopy rebuilds every level of the point lists, so changing the copy's points leaves the
 * original's untouched.
 */
using System.Collections.Generic;
using System.Linq;

namespace Models.Norratec
{
    public sealed class PdfRecogContour : IDeepCopy<PdfRecogContour>
    {
        public int id { get; set; }

        public string label { get; set; }

        public string name { get; set; }

        // Список массивов вершин для каждого многоугольника
        public List<List<List<double>>> points { get; set; }

        public PdfRecogProps props { get; set; }

        public PdfRecogContour DeepCopy()
        {
            PdfRecogContour contour = new PdfRecogContour()
            {
                id = id,
                label = label,
                name = name,
                points = points?.Select(o => o.Select(p => p.Select(l => l).ToList()).ToList()).ToList()
            };

            // props is copied through its own DeepCopy, and a null props stays null.
            contour.props = this.props?.DeepCopy();

            return contour;
        }
    }
}
