/*
 * Describes a steel material by its source, standard, grade text and a SteelGradeResistance table.
 * CreateMaterial builds such a material from either a database grade or a user-defined grade
 * string. A standard of "USER", in any letter case, is user-defined: SetUserDefined then parses fy
 * and fu from the grade text. Any other standard takes the given table and converts it to Pa. Fy
 * and Fu read strengths for a thickness, MinSteel compares two materials at 0.016 m, and IsEqual
 * matches materials by reference or by grade, standard and source.
 */
using System;
using Models.Units;

namespace Models.SteelService
{
    public sealed class Material : IDeepCopy<Material>
    {
        /// <summary>
        /// Copies the strings and the resistance table. A null Grade, Standard or Steel throws.
        /// Version is not copied and falls back to its initial value of 3.
        /// </summary>
        public Material DeepCopy() => new Material
        {
            Source = this.Source,
            Grade = string.Copy(this.Grade),
            Standard = string.Copy(this.Standard),
            Steel = this.Steel.DeepCopy(),
        };
        public SourceType Source { get; set; }
        public string Grade { get; set; }
        public string Standard { get; set; }
        public SteelGradeResistance Steel { get; set; }
        public int Version { get; set; } = 3;
    }

    public static class MaterialExtensions
    {
        private const int MPaToPa = 1000000;
        public const string USERDEFINED = "USER";
        private const char SPLITSYMBOL_EQUAL = '=';
        private const char SPLITSYMBOL_SEMICOLON = ';';
        private const char SPLITSYMBOL_SPACE = ' ';
        private const double MINTHIKNESS = 0.016;   //16 millimeter
        private const double DEFAULTRESISTANCE = 0;   //0.0 Pascal
        private const string FY = "fy";
        private const string FU = "fu";
        private const double MAXTHICKNESSFORUSERMATERIAL = 1.0;   //1 meter

        public static Material CreateMaterial(string inSource, string inName, SteelGradeResistance steelGrade)
        {

            Material material = new Material
            {
                Standard = inSource,
                Grade = inName
            };

            // ToUpper makes the match ignore letter case, so "user" and "User" both select
            // UserDefined; a null inSource throws.
            if (USERDEFINED.Equals(inSource.ToUpper()))
            {
                material.Source = SourceType.UserDefined;
            }
            else
            {
                material.Source = SourceType.DataBase;
            }

            if (material.Source == SourceType.UserDefined)
            {
                SetUserDefined(material);
            }
            else
            {
                if (steelGrade != null)
                {
                    material.Steel = steelGrade;
                    // The caller's own table object is stored, and ConvertResistances is then
                    // applied to that same object.
                    material.Steel.ConvertResistances(Resistances.Pa);
                }
                else
                    throw new ArgumentNullException();
            }

            return material;
        }



        public static Material CreateMaterial(string inName)
        {
            Material material = new Material
            {
                Source = SourceType.UserDefined,
                Standard = USERDEFINED,
                Grade = inName
            };
            SetUserDefined(material);

            return material;
        }

        public static void SetUserDefined(this Material material)
        {
            if (material == null)
                throw new ArgumentNullException(nameof(material));

            double curFy = 0;              //initialization
            double curFu = 0;              //initialization
            double thickness = MAXTHICKNESSFORUSERMATERIAL;      //initialization (great enough among all possible)
            // The grade text is split into tokens on ';' and space, and each token is split on
            // '='. For example, "fy=355; fu=510" gives 355 and 510 MPa, stored as 355e6 and 510e6
            // Pa.
            string[] defaultUserMaterial = material.Grade.Split(SPLITSYMBOL_SEMICOLON, SPLITSYMBOL_SPACE);
            foreach (var item in defaultUserMaterial)
            {
                string[] pari = item.Split(SPLITSYMBOL_EQUAL);
                foreach (var el in pari)
                {
                    // When any part of a pair equals fy or fu, ignoring case, the pair's last part
                    // is parsed as the value with the current culture. A failed parse sets the
                    // value to 0; for example, "fy" alone parses "fy" and gives 0.
                    if (FY.Equals(el.ToLower()))
                    {
                        double.TryParse(pari[pari.Length - 1], out curFy);
                    }
                    if (FU.Equals(el.ToLower()))
                    {
                        double.TryParse(pari[pari.Length - 1], out curFu);
                    }
                }
            }

            material.Steel = new SteelGradeResistance
            {
                Resistances = new ResistanceSet[] { new ResistanceSet
                     {
                             // A missing or zero value stays at 0 Pa; any other value is scaled
                             // from MPa to Pa by 1e6.
                             Fy=curFy == 0 ? DEFAULTRESISTANCE : curFy * MPaToPa,
                             Fu=curFu == 0 ? DEFAULTRESISTANCE : curFu *MPaToPa,
                             T = thickness
                     } },
                ResistancesUnits = Resistances.Pa,
                DimensionsUnits = Dimensions.m,
            };
        }

        public static SteelGradeName MinSteel(Material steelPlate, Material mat)
        {
            SteelGradeName minGrade;
            bool flag = false;
            // Strengths are compared at 0.016 m, and on a tie the grade of mat is used. A grade
            // text that is not a SteelGradeName member gives Unknown.
            if (steelPlate.Fy(MINTHIKNESS) < mat.Fy(MINTHIKNESS))
            {
                flag = Enum.TryParse(steelPlate.Grade, ignoreCase: true, out minGrade);
            }
            else
                flag = Enum.TryParse(mat.Grade, ignoreCase: true, out minGrade);

            if (!flag)
                minGrade = SteelGradeName.Unknown;

            return minGrade;
        }

        public static bool IsEqual(Material mat1, Material mat2)
        {
            bool flag = false;
            // Grade and Standard are compared with case sensitivity. A null mat1 or a null Grade
            // throws, unless both arguments are the same reference.
            if (ReferenceEquals(mat1, mat2))
                flag = true;
            else if (mat1.Grade.Equals(mat2.Grade) && mat1.Standard.Equals(mat2.Standard) && mat1.Source == mat2.Source)
                flag = true;
            return flag;
        }

        public static double Fy(this Material material, double t = DEFAULTRESISTANCE)
        {
            if (material == null)
                throw new ArgumentNullException(nameof(material));
            // A material with no resistance table reports 0 instead of throwing; t also defaults
            // to 0.
            return material.Steel?.Fy(t) ?? DEFAULTRESISTANCE;
        }

        public static double Fu(this Material material, double t = DEFAULTRESISTANCE)
        {
            if (material == null)
                throw new ArgumentNullException(nameof(material));
            return material.Steel?.Fu(t) ?? DEFAULTRESISTANCE;
        }
    }
}
