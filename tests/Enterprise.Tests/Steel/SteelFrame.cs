using Models.Construction;
using Models.SteelService;

namespace Enterprise.Tests.Steel
{
    /// <summary>
    /// One catalogue and one bolts design serve every test, so a test that alters either affects
    /// the rest.
    /// </summary>
    internal static class SteelFrame
    {
        internal static readonly SteelCatalogue.SteelCatalogue Catalogue = new SteelCatalogue.SteelCatalogue();
        internal static readonly SteelCatalogue.BoltsDesign BoltsDesign = new SteelCatalogue.BoltsDesign();

        // A member from node n0 at a to node n1 at b, the y axis of its section along yDir.
        internal static Element Member(int id, ElementType type, string section, string standard, string steel,
            int n0, SSPoint3D a, int n1, SSPoint3D b, SSPoint3D yDir)
        {
            // Columns and braces bind at their section middle and beams at their top. So a beam
            // node at z = 4 puts the IPE300 axis at 3.85.
            return new Element
            {
                ID = id,
                TypeElement = type,
                NodeIds = new[] { n0, n1 },
                NodeCoords = new[] { a, b },
                YDirection = yDir,
                Length = a.ProduceVector3D(b).Length,
                Binding = type == ElementType.SimpleColumn || type == ElementType.SimpleBrace ? Binding.Middle : Binding.Top,
                Sec = ProfileSection.CreateProfileSection(standard, section, Catalogue),
                Mat = Catalogue.CreateMaterial("EN10025-2", steel),
            };
        }

        // HEA300 S355 column from (0, 0, z0) to (0, 0, z0 + 4) between nodes n0 and n1, web along Y.
        internal static Element Column(int id = 1, int n0 = 1, int n1 = 2, double z0 = 0, string section = "HEA300", string standard = "HEA_EN10365")
            => Member(id, ElementType.SimpleColumn, section, standard, "S355", n0, new SSPoint3D(0, 0, z0), n1, new SSPoint3D(0, 0, z0 + 4), new SSPoint3D(1, 0, 0));

        // 6 m IPE300 S275 beam along X from node 2 at the column top (0, 0, 4).
        internal static Element Beam(ElementType type = ElementType.SimplePrimeBeam, string section = "IPE300", string standard = "IPE_EN10365")
            => Member(2, type, section, standard, "S275", 2, new SSPoint3D(0, 0, 4), 3, new SSPoint3D(6, 0, 4), new SSPoint3D(0, 1, 0));

        // RHS150x100x5 S235 brace from node n0 at a to node n1 at b, in the plane XZ or YZ.
        internal static Element Brace(int id, int n0, SSPoint3D a, int n1, SSPoint3D b)
            => Member(id, ElementType.SimpleBrace, "RHS150x100x5", "RHS_EN10219", "S235", n0, a, n1, b,
                a.X == b.X ? new SSPoint3D(1, 0, 0) : new SSPoint3D(0, 1, 0));
    }
}
