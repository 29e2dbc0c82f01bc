// Stand-in for the tables of the steel catalogue service (its database of sections, steels and fasteners).
// A small extract of real standard data: rolled I sections (EN 10365; IPE, HE A from the European tables,
// UB, UC from the British tables), one cold-formed RHS (EN 10219-2, properties by its Annex B formulas,
// ro = 2t, ri = t), one hot-finished CHS (EN 10210-2; h = b = d = D, tw = tf = t), steels S235/S275/S355
// (EN 10025-2 Table 7; EN 10219-1 gives the same values up to 40 mm), bolt grades (EN 1993-1-8 Table 3.1),
// bolts ISO 4014, nuts ISO 4032 and washers ISO 7089 (mm).
using System.Collections.Generic;

namespace SteelCatalogue
{
    internal sealed class SectionRow
    {
        public string Name;
        public string Family;       // standard family as "UB_EN10365"
        public string TypeStr;      // SectionTypeStr the catalogue stores
        public double h, b, tw, tf, r, d;                          // mm
        public double A, G, Iy, Iz, Wely, Welz, Wply, Wplz, It;   // cm2, kg/m, cm4, cm3, cm4
        public double Iw;                                          // 10^3 cm6
        public double U;                                           // m2/m
    }

    internal sealed class BoltRow
    {
        public string Size;
        public double d, P, k, s, e, m, d1, d2, hw;    // mm: thread, pitch, head, across flats / corners, nut height, washer d1, d2, thickness
    }

    internal static class CatalogueTables
    {
        // name, family, type, h, b, tw, tf, r, d, A, G, Iy, Iz, Wel,y, Wel,z, Wpl,y, Wpl,z, It, Iw, U
        public static readonly SectionRow[] Sections =
        {
            I("IPE300", "IPE_EN10365", 300, 150, 7.1, 10.7, 15, 248.6, 53.81, 42.2, 8356, 603.8, 557.1, 80.50, 628.4, 125.2, 20.12, 125.9, 1.160),
            I("IPE400", "IPE_EN10365", 400, 180, 8.6, 13.5, 21, 331.0, 84.46, 66.3, 23130, 1318, 1156, 146.4, 1307, 229.0, 51.08, 490.0, 1.467),
            I("HEA200", "HEA_EN10365", 190, 200, 6.5, 10, 18, 134, 53.83, 42.3, 3692, 1336, 388.6, 133.6, 429.5, 203.8, 20.98, 108.0, 1.136),
            I("HEA300", "HEA_EN10365", 290, 300, 8.5, 14, 27, 208, 112.5, 88.3, 18260, 6310, 1260, 420.6, 1383, 641.2, 85.17, 1200, 1.717),
            I("UB127x76x13", "UB_EN10365", 127.0, 76.0, 4.0, 7.6, 7.6, 96.6, 16.5, 13.0, 473, 55.7, 74.6, 14.7, 84.2, 22.6, 2.85, 2.00, 0.537),
            I("UB305x165x40", "UB_EN10365", 303.4, 165.0, 6.0, 10.2, 8.9, 265.2, 51.3, 40.3, 8500, 764, 560, 92.6, 623, 142, 14.7, 164, 1.22),
            I("UB457x191x67", "UB_EN10365", 453.4, 189.9, 8.5, 12.7, 10.2, 407.6, 85.5, 67.1, 29400, 1450, 1300, 153, 1470, 237, 37.1, 705, 1.55),
            I("UC152x152x23", "UC_EN10365", 152.4, 152.2, 5.8, 6.8, 7.6, 123.6, 29.2, 23.0, 1250, 400, 164, 52.6, 182, 80.1, 4.63, 21.2, 0.889),
            I("UC305x305x118", "UC_EN10365", 314.5, 307.4, 12.0, 18.7, 15.2, 246.7, 150, 117.9, 27700, 9060, 1760, 589, 1960, 895, 161, 1980, 1.84),
            new SectionRow
            {
                Name = "RHS150x100x5", Family = "RHS_EN10219", TypeStr = "RHS",
                h = 150, b = 100, tw = 5, tf = 5, r = 10, d = 130,
                A = 23.36, G = 18.33, Iy = 719.2, Iz = 384.0, Wely = 95.89, Welz = 76.80, Wply = 116.7, Wplz = 88.34, It = 808.7, Iw = 0, U = 0.483
            },
            new SectionRow
            {
                Name = "CHS21.3x2.3", Family = "CHS_EN10210", TypeStr = "CHS",
                h = 21.3, b = 21.3, tw = 2.3, tf = 2.3, r = 0, d = 21.3,
                A = 1.37, G = 1.08, Iy = 0.629, Iz = 0.629, Wely = 0.590, Welz = 0.590, Wply = 0.834, Wplz = 0.834, It = 1.26, Iw = 0, U = 0.067
            },
        };

        // grade, fy for t <= 16, 40, 63, 80, 100 mm, fu (3 <= t <= 100 mm), MPa
        public static readonly Dictionary<string, double[]> Steels = new()
        {
            ["S235"] = new double[] { 235, 225, 215, 215, 215, 360 },
            ["S275"] = new double[] { 275, 265, 255, 245, 235, 410 },
            ["S355"] = new double[] { 355, 345, 335, 325, 315, 470 },
        };

        public static readonly double[] SteelThicknesses = { 16, 40, 63, 80, 100 };

        // bolt grade: fub, fyb (MPa)
        public static readonly Dictionary<string, double[]> BoltGrades = new()
        {
            ["4.6"] = new double[] { 400, 240 },
            ["4.8"] = new double[] { 400, 320 },
            ["5.6"] = new double[] { 500, 300 },
            ["5.8"] = new double[] { 500, 400 },
            ["6.8"] = new double[] { 600, 480 },
            ["8.8"] = new double[] { 800, 640 },
            ["10.9"] = new double[] { 1000, 900 },
        };

        // size, d, P, k, s, e, m, washer d1, d2, h
        public static readonly BoltRow[] Bolts =
        {
            B("M12", 12, 1.75, 7.5, 18, 20.03, 10.8, 13, 24, 2.5),
            B("M14", 14, 2.0, 8.8, 21, 23.36, 12.8, 15, 28, 2.5),
            B("M16", 16, 2.0, 10, 24, 26.75, 14.8, 17, 30, 3),
            B("M20", 20, 2.5, 12.5, 30, 32.95, 18.0, 21, 37, 3),
            B("M22", 22, 2.5, 14, 34, 37.29, 19.4, 23, 39, 3),
            B("M24", 24, 3.0, 15, 36, 39.55, 21.5, 25, 44, 4),
            B("M27", 27, 3.0, 17, 41, 45.2, 23.8, 28, 50, 4),
            B("M30", 30, 3.5, 18.7, 46, 50.85, 25.6, 31, 56, 4),
            B("M33", 33, 3.5, 21, 50, 55.37, 28.7, 34, 60, 5),
            B("M36", 36, 4.0, 22.5, 55, 60.79, 31.0, 37, 66, 5),
        };

        // ISO 4014 preferred nominal lengths, mm
        public static readonly double[] BoltLengths = { 25, 30, 35, 40, 45, 50, 55, 60, 65, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 180, 200, 220, 240, 260, 280, 300 };

        private static SectionRow I(string name, string family, double h, double b, double tw, double tf, double r, double d,
            double A, double G, double Iy, double Iz, double Wely, double Welz, double Wply, double Wplz, double It, double Iw, double U)
            => new SectionRow
            {
                Name = name, Family = family, TypeStr = "ROLLED-I", h = h, b = b, tw = tw, tf = tf, r = r, d = d,
                A = A, G = G, Iy = Iy, Iz = Iz, Wely = Wely, Welz = Welz, Wply = Wply, Wplz = Wplz, It = It, Iw = Iw, U = U
            };

        private static BoltRow B(string size, double d, double P, double k, double s, double e, double m, double d1, double d2, double hw)
            => new BoltRow { Size = size, d = d, P = P, k = k, s = s, e = e, m = m, d1 = d1, d2 = d2, hw = hw };
    }
}
