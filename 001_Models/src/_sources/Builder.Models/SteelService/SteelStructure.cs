/*
 * Builds a steel frame model from a Construction.Section and its connectivity: each level of the
 * section becomes one Floor, in level order, whose beams, braces and columns are turned into
 * Element objects. Each Element takes its node coordinates from the section's node list. Its
 * section and material come from the data provider, by names parsed out of the rod's sortament
 * string or by fixed per-kind defaults. Its element type and effective-length factors come from a
 * UtilsConnectionModel built once per fill. When a Results model is given, each element's
 * RSNForces are copied in by matching element ID; otherwise MemberRSN stays null. Both filling
 * constructors finish by marking the structure as not designed and its joint geometry as not
 * updated.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Models.SteelService
{
    public sealed class SteelStructure
    {
        /// <summary>
        /// Starts at 1 for every instance, including one made by the parameterless constructor,
        /// because it is set by the initializer.
        /// </summary>
        public int Version { get; set; } = 1;
        /// <summary>
        /// Filled by the constructors in the same order as the section's Levels; left null by the
        /// parameterless constructor.
        /// </summary>
        public List<Floor> Floors { get; set; }//массив из этажей
        /// <summary>
        /// Holds the data provider passed to a filling constructor; null after the parameterless
        /// constructor.
        /// </summary>
        public AdditionalData OtherData { get; set; }//другие данные
        public DesignStatus Status { get; set; }

        /// <summary>
        /// Set to false by both filling constructors once the floors are built; nothing in this
        /// class sets it to true.
        /// </summary>
        public bool GeometryForJointsUpdated { get; set; }

        /// <summary>
        /// Separators used by NamesMaterial: the colon splits the steel part from the section part,
        /// the brackets are trimmed from the ends of each part, and the vertical bar splits a name
        /// from its sort.
        /// </summary>
        private const Char SPLITSYMBOL_VL = '|';
        private const Char SPLITSYMBOL_COLON = ':';
        private const Char SPLITSYMBOL_LB = '[';
        private const Char SPLITSYMBOL_RB = ']';

        /// <summary>
        /// Заполнение стального каркаса данными прочности
        /// </summary>
        /// <param name="baseModel"></param>
        /// <param name="linkModel"></param>
        /// <param name="resultModel"></param>
        /// <param name="dataProvider"></param>
        public SteelStructure(Construction.Section baseModel, Connectivity.Connections linkModel, Results resultModel, ISteelServiceInterfaces dataProvider)
        {
            // OtherData is created and given the provider before filling, so it exists even though
            // the fill itself only uses the provider passed as an argument.
            this.OtherData = new AdditionalData();
            this.Floors = new List<Floor>();
            this.OtherData.DataProvider = dataProvider;
            // A null results model sends the fill down the path without forces, so the forces path
            // can read resultModel.Beams, Braces and Columns without its own null check.
            if (resultModel != null)
                FillInTheModel(baseModel, linkModel, resultModel, dataProvider);
            else
                FillInTheModel(baseModel, linkModel, dataProvider);
            // Status and the joint flag are set only after every floor has been filled.
            Status = DesignStatus.NonDesigned;
            GeometryForJointsUpdated = false;
        }

        /// <summary>
        /// Leaves Floors and OtherData null and Status at the enum's default value, with Version
        /// still 1; the caller has to set the properties itself.
        /// </summary>
        public SteelStructure()
        {
        }

        /// <summary>
        /// Заполнение стального каркаса без данных прочности
        /// </summary>
        /// <param name="baseModel"></param>
        /// <param name="linkModel"></param>
        /// <param name="dataProvider"></param>
        public SteelStructure(Construction.Section baseModel, Connectivity.Connections linkModel, ISteelServiceInterfaces dataProvider)
        {
            // Same setup as the four-argument constructor, but it always takes the path without
            // forces, so every element's MemberRSN is null.
            this.OtherData = new AdditionalData();
            this.Floors = new List<Floor>();
            this.OtherData.DataProvider = dataProvider;
            FillInTheModel(baseModel, linkModel, dataProvider);
            Status = DesignStatus.NonDesigned;
            GeometryForJointsUpdated = false;
        }

        /// <summary>
        /// Заполнение стального каркаса данными прочности
        /// </summary>
        /// <param name="baseModel"></param>
        /// <param name="linkModel"></param>
        /// <param name="resultModel"></param>
        /// <param name="dataProvider"></param>
        private void FillInTheModel(Construction.Section baseModel, Connectivity.Connections linkModel, Results resultModel, ISteelServiceInterfaces dataProvider)
        {
            // The connection model is built once and shared by all levels; it supplies the ID
            // lists that classify beams and choose their effective-length factors.
            UtilsConnectionModel connectionModel = new UtilsConnectionModel(baseModel, linkModel);
            List<Construction.Level> levelsModel = baseModel.Levels;
            List<Construction.Point> points = baseModel.Nodes;
            // One Floor per level, appended in level order, so Floors[i] corresponds to Levels[i];
            // a section with no levels leaves Floors empty.
            for (var i = 0; i < levelsModel.Count; i++)
            {
                var level = levelsModel[i];
                // Beams, braces and columns are each matched against the result list of the same
                // kind, so an element's forces are looked up only among results of its own kind.
                Floor floor = new Floor
                {
                    Elevation = level.Elevation,
                    Beams = FillInTheElements(level.Beams, resultModel.Beams, points, connectionModel, ElementBaseType.Beam, dataProvider),
                    Braces = FillInTheElements(level.Braces, resultModel.Braces, points, connectionModel, ElementBaseType.Brace, dataProvider),
                    Columns = FillInTheElements(level.Columns, resultModel.Columns, points, connectionModel, ElementBaseType.Column, dataProvider)
                };
                this.Floors.Add(floor);
            }
        }

        /// <summary>
        /// Заполнение стального каркаса без данных прочности
        /// </summary>
        /// <param name="baseModel"></param>
        /// <param name="linkModel"></param>
        /// <param name="dataProvider"></param>
        private void FillInTheModel(Construction.Section baseModel, Connectivity.Connections linkModel, ISteelServiceInterfaces dataProvider)
        {
            // Mirrors the overload with forces; only the FillInTheElements overload it calls
            // differs.
            UtilsConnectionModel connectionModel = new UtilsConnectionModel(baseModel, linkModel);
            List<Construction.Level> levelsModel = baseModel.Levels;
            List<Construction.Point> points = baseModel.Nodes;
            for (var i = 0; i < levelsModel.Count; i++)
            {
                var level = levelsModel[i];
                Floor floor = new Floor
                {
                    Elevation = level.Elevation,
                    Beams = FillInTheElements(level.Beams, points, connectionModel, ElementBaseType.Beam, dataProvider),
                    Braces = FillInTheElements(level.Braces, points, connectionModel, ElementBaseType.Brace, dataProvider),
                    Columns = FillInTheElements(level.Columns, points, connectionModel, ElementBaseType.Column, dataProvider)
                };
                this.Floors.Add(floor);
            }
        }

        /// <summary>
        /// Заполнение этажа со стержнями данными прочности
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="elementsModel"></param>
        /// <param name="resultElement"></param>
        /// <param name="points"></param>
        /// <param name="connectionModel"></param>
        /// <param name="typeElement"></param>
        /// <param name="dataProvider"></param>
        /// <returns></returns>
        private List<Element> FillInTheElements<T>(List<T> elementsModel, List<ResultsElement> resultElement, List<Construction.Point> points, UtilsConnectionModel connectionModel, ElementBaseType typeElement, ISteelServiceInterfaces dataProvider) where T : Construction.Rod
        {
            // Builds one Element per rod, in list order. The rod's Segment start and end values
            // serve both as node IDs and as indices into points, so they must be valid positions
            // in the section's node list or the indexing throws.
            List<Element> elements = new List<Element>();

            for (int i = 0; i < elementsModel.Count; i++)
            {
                var element = elementsModel[i];
                // Resolved first because the four out names feed both Sec and Mat below.
                this.NamesMaterial(typeElement, element.SortamentElement, out string nameSection, out string nameSectionSort, out string nameSteel, out string nameSteelSort);
                // Length is the straight-line distance between the two nodes, for example 5 for
                // nodes at (0,0,0) and (3,4,0). muLT is fixed at 0 for every kind of element. The
                // offset is copied into a new Joints.Offset instead of reusing the rod's object.
                Element elem = new Element
                {
                    ID = element.Id,
                    NodeIds = new int[] { element.Segment.StartPoint, element.Segment.EndPoint },
                    NodeCoords = new SSPoint3D[] { new SSPoint3D(points[element.Segment.StartPoint]), new SSPoint3D(points[element.Segment.EndPoint]) },
                    YDirection = new SSPoint3D(element.YDirection),
                    Length = LengthElement(points[element.Segment.StartPoint], points[element.Segment.EndPoint]),
                    MemberRSN = this.ForcesRSN(element.Id, resultElement),
                    Sec = ProfileSection.CreateProfileSection(nameSectionSort, nameSection, dataProvider),
                    Mat = dataProvider.CreateMaterial(nameSteelSort, nameSteel, false),
                    TypeElement = IdentifyTypeElement(element, connectionModel, typeElement),
                    muY = EffectiveLengthsAxis_Y(element, connectionModel, typeElement),
                    muZ = EffectiveLengthsAxis_Z(element, connectionModel, typeElement),
                    muLT = 0,
                    Binding = element.Binding,
                    Offset = new Joints.Offset(element.Offset.X, element.Offset.Y, element.Offset.Z)
                };
                elements.Add(elem);
            }
            return elements;
        }

        /// <summary>
        /// Заполнение этажа без данных прочности
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="elementsModel"></param>
        /// <param name="points"></param>
        /// <param name="connectionModel"></param>
        /// <param name="typeElement"></param>
        /// <param name="dataProvider"></param>
        /// <returns></returns>
        private List<Element> FillInTheElements<T>(List<T> elementsModel, List<Construction.Point> points, UtilsConnectionModel connectionModel, ElementBaseType typeElement, ISteelServiceInterfaces dataProvider) where T : Construction.Rod
        {
            // Identical to the overload with forces, except that MemberRSN is set to null
            // directly, the same value ForcesRSN returns for a null result list.
            List<Element> elements = new List<Element>();
            for (int i = 0; i < elementsModel.Count; i++)
            {
                var element = elementsModel[i];
                this.NamesMaterial(typeElement, element.SortamentElement, out string nameSection, out string nameSectionSort, out string nameSteel, out string nameSteelSort);
                Element elem = new Element
                {
                    ID = element.Id,
                    NodeIds = new int[] { element.Segment.StartPoint, element.Segment.EndPoint },
                    NodeCoords = new SSPoint3D[] { new SSPoint3D(points[element.Segment.StartPoint]), new SSPoint3D(points[element.Segment.EndPoint]) },
                    YDirection = new SSPoint3D(element.YDirection),
                    Length = LengthElement(points[element.Segment.StartPoint], points[element.Segment.EndPoint]),
                    MemberRSN = null,
                    Sec = ProfileSection.CreateProfileSection(nameSectionSort, nameSection, dataProvider),
                    Mat = dataProvider.CreateMaterial(nameSteelSort, nameSteel, false),
                    TypeElement = IdentifyTypeElement(element, connectionModel, typeElement),
                    muY = EffectiveLengthsAxis_Y(element, connectionModel, typeElement),
                    muZ = EffectiveLengthsAxis_Z(element, connectionModel, typeElement),
                    muLT = 0,
                    Binding = element.Binding,
                    Offset = new Joints.Offset(element.Offset.X, element.Offset.Y, element.Offset.Z)
                };
                elements.Add(elem);
            }
            return elements;
        }

        /// <summary>
        /// Определение типа элемента
        /// </summary>
        /// <param name="element"></param>
        /// <param name="connectionModel"></param>
        /// <param name="typeElement"></param>
        /// <returns></returns>
        private ElementType IdentifyTypeElement(Construction.Rod element, UtilsConnectionModel connectionModel, ElementBaseType typeElement)
        {
            // Only beams are split by connectivity: a beam whose ID is in the connection model's
            // secondBeam list is secondary, and every other beam is primary. Any base type not
            // listed falls back to SimpleSecondBeam.
            switch (typeElement)
            {
                case ElementBaseType.Beam:
                    if (IsBeamSecond(element, connectionModel))
                        return ElementType.SimpleSecondBeam;
                    else
                        return ElementType.SimplePrimeBeam;
                case ElementBaseType.Brace:
                    return ElementType.SimpleBrace;
                case ElementBaseType.Column:
                    return ElementType.SimpleColumn;
                default:
                    return ElementType.SimpleSecondBeam;
            }
        }

        /// <summary>
        /// Определение коэффициента приведения свободной длины для балок по оси Y
        /// </summary>
        /// <param name="element"></param>
        /// <param name="connectionModel"></param>
        /// <param name="typeElement"></param>
        /// <returns></returns>
        private double EffectiveLengthsAxis_Y(Construction.Rod element, UtilsConnectionModel connectionModel, ElementBaseType typeElement)
        {
            // Secondary beams (ID in secondBeam) get 1 when their ID is also in
            // secondBeamsBetweenColumn, else 0. Braces, columns and any other type always get 1.
            // Each membership test is a linear scan of the matching ID list.
            switch (typeElement)
            {
                case ElementBaseType.Beam:
                    if (IsBeamSecond(element, connectionModel))
                    {
                        if (IsSecondBeamsBetweenColumns(element, connectionModel))
                            return 1;
                        else
                            return 0;
                    }
                    else
                    {
                        // This check runs before the between-columns one, so a primary beam listed
                        // in both beamsWithBreace and primeBeamsBetweenColumn gets 0.5, not 1; one
                        // listed in neither gets 0.
                        if (IsBeamsWithBraces(element, connectionModel))
                            return 0.5;
                        if (IsPrimeBeamsBetweenColumns(element, connectionModel))
                            return 1;
                        else
                            return 0;
                    }
                case ElementBaseType.Brace:
                    return 1;
                case ElementBaseType.Column:
                    return 1;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Является ли балка вторичной
        /// </summary>
        /// <param name="element"></param>
        /// <param name="connectionModel"></param>
        private static bool IsBeamSecond(Construction.Rod element, UtilsConnectionModel connectionModel) =>
            connectionModel.secondBeam.Any(b => b == element.Id);

        /// <summary>
        /// Является ли вторичная балка балкой, спирающейся на колонны
        /// </summary>
        /// <param name="element"></param>
        /// <param name="connectionModel"></param>
        private static bool IsSecondBeamsBetweenColumns(Construction.Rod element, UtilsConnectionModel connectionModel) =>
            connectionModel.secondBeamsBetweenColumn.Any(b => b == element.Id);

        /// <summary>
        /// Является ли главная балка балкой, спирающейся на колонны
        /// </summary>
        /// <param name="element"></param>
        /// <param name="connectionModel"></param>
        private static bool IsPrimeBeamsBetweenColumns(Construction.Rod element, UtilsConnectionModel connectionModel) =>
            connectionModel.primeBeamsBetweenColumn.Any(b => b == element.Id);

        /// <summary>
        /// Является ли балка балкой в которую входят раскосы
        /// </summary>
        /// <param name="element"></param>
        /// <param name="connectionModel"></param>
        private static bool IsBeamsWithBraces(Construction.Rod element, UtilsConnectionModel connectionModel) =>
            connectionModel.beamsWithBreace.Any(b => b == element.Id);

        /// <summary>
        /// Определение коэффициента приведения свободной длины для балок по оси Z
        /// </summary>
        /// <param name="element"></param>
        /// <param name="connectionModel"></param>
        /// <param name="typeElement"></param>
        /// <returns></returns>
        private double EffectiveLengthsAxis_Z(Construction.Rod element, UtilsConnectionModel connectionModel, ElementBaseType typeElement)
        {
            // Beams always get 0 and every other type gets 1; the element and connection model do
            // not affect the result.
            switch (typeElement)
            {
                case ElementBaseType.Beam:
                    return 0;
                case ElementBaseType.Brace:
                    return 1;
                case ElementBaseType.Column:
                    return 1;
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Получение наименований сечения и стали
        /// </summary>
        /// <param name="typeElement"></param>
        /// <param name="sortamentElement"></param>
        /// <param name="nameSection"></param>
        /// <param name="nameSectionSort"></param>
        /// <param name="nameSteel"></param>
        /// <param name="nameSteelSort"></param>
        private void NamesMaterial(ElementBaseType typeElement, string sortamentElement, out string nameSection, out string nameSectionSort, out string nameSteel, out string nameSteelSort)
        {
            // Example: "[A|B]:[C|D]" splits at the colon into "[A|B]" and "[C|D]"; trimming and
            // splitting at the bar gives steel A, steel sort B, section C and section sort D.
            if (sortamentElement != null)
            {
                var material = sortamentElement.Split(SPLITSYMBOL_COLON);
                var material0Splitted = material[0].Trim(SPLITSYMBOL_LB, SPLITSYMBOL_RB).Split(SPLITSYMBOL_VL);
                // When a part has no vertical bar, its first and last pieces are the same string,
                // so the name and the sort come out equal.
                nameSteel = material0Splitted[0];
                nameSteelSort = material0Splitted[material0Splitted.Length - 1];
                // The last colon-separated part is used, so a string without a colon yields the
                // same part for both steel and section.
                var materialSplitted = material[material.Length - 1].Trim(SPLITSYMBOL_LB, SPLITSYMBOL_RB).Split(SPLITSYMBOL_VL);
                nameSection = materialSplitted[0];
                nameSectionSort = materialSplitted[materialSplitted.Length - 1];
            }
            else if (typeElement == ElementBaseType.Beam)
            {
                // Default names for a beam that has no sortament string.
                nameSection = "UB457x191x67";
                nameSectionSort = "UB_EN10365";
                nameSteel = "S235";
                nameSteelSort = "EN10025-2";
            }
            else if (typeElement == ElementBaseType.Column)
            {
                // Default names for a column that has no sortament string.
                nameSection = "UC305x305x118";
                nameSectionSort = "UC_EN10365";
                nameSteel = "S235";
                nameSteelSort = "EN10025-2";
            }
            else
            {
                // Braces, and any other kind without a sortament string, share this last default.
                nameSection = "RHS150x100x5";
                nameSectionSort = "RHS_EN10219";
                nameSteel = "S235 H";
                nameSteelSort = "EN10219-1";
            }
        }

        /// <summary>
        /// Получение СНУ на элемент
        /// </summary>
        /// <param name="idElement"></param>
        /// <param name="resultElement"></param>
        /// <returns></returns>
        private List<RSNForces> ForcesRSN(int idElement, List<ResultsElement> resultElement)
        {
            // A null result list gives null, while a list with no entry for this ID gives an empty
            // list, so callers can tell a missing results model from an element that has no
            // results.
            if (resultElement == null)
                return null;

            var forces = new List<RSNForces>();
            // Only the first result with a matching ID is used; any later entries with the same ID
            // are ignored.
            int index = FindTheIndex(idElement, resultElement);
            if (index >= 0)
            {
                var resultEl = resultElement[index];
                for (var i = 0; i < resultEl.MemberRSN.Count; i++)
                {
                    // Each entry keeps its RsnID and receives a new list of newly built
                    // InternalForces objects, so the element does not share those objects with the
                    // results model.
                    var rsn1 = new RSNForces(resultEl.MemberRSN[i].RsnID, InternalForces(resultEl.MemberRSN[i].MemberForces));
                    forces.Add(rsn1);
                }
            }
            return forces;
        }

        /// <summary>
        /// Получение индекса по ID элемента
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="resultElement"></param>
        /// <returns></returns>
        private int FindTheIndex(int ID, List<ResultsElement> resultElement)
        {
            // Linear scan that returns the position of the first match, or -1 when the ID is
            // absent or the list is empty.
            for (int i = 0; i < resultElement.Count; i++)
            {
                if (ID == resultElement[i].ID)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Получение списка внутренних сил
        /// </summary>
        /// <param name="internalForces"></param>
        /// <returns></returns>
        private List<InternalForces> InternalForces(List<InternalForces> internalForces)
        {
            // Builds a new InternalForces for each entry with the same Location, N, Qy, Qz, My, Mz
            // and T, keeping the input order; an empty input gives an empty list.
            List<InternalForces> resultIF = new List<InternalForces>();
            for (var i = 0; i < internalForces.Count; i++)
            {
                InternalForces internalf = new InternalForces
                {
                    Location = internalForces[i].Location,
                    N = internalForces[i].N,
                    Qy = internalForces[i].Qy,
                    Qz = internalForces[i].Qz,
                    My = internalForces[i].My,
                    Mz = internalForces[i].Mz,
                    T = internalForces[i].T,
                };
                resultIF.Add(internalf);
            }
            return resultIF;
        }

        /// <summary>
        /// Получение списка внутренних сил
        /// </summary>
        /// <param name="internalForces"></param>
        /// <returns></returns>
        private List<InternalForces> InternalForces(IReadOnlyList<InternalForces> internalForces)
        {
            // Same copy for any read-only list; for an argument whose static type is
            // List<InternalForces>, overload resolution picks the List overload instead of this
            // one.
            List<InternalForces> resultIF = new List<InternalForces>();
            for (var i = 0; i < internalForces.Count; i++)
            {
                InternalForces internalf = new InternalForces
                {
                    Location = internalForces[i].Location,
                    N = internalForces[i].N,
                    Qy = internalForces[i].Qy,
                    Qz = internalForces[i].Qz,
                    My = internalForces[i].My,
                    Mz = internalForces[i].Mz,
                    T = internalForces[i].T,
                };
                resultIF.Add(internalf);
            }
            return resultIF;
        }

        /// <summary>
        /// Расчет длины элемента
        /// </summary>
        /// <param name="startP"></param>
        /// <param name="endP"></param>
        /// <returns></returns>
        private double LengthElement(Construction.Point startP, Construction.Point endP) => Math.Sqrt(Math.Pow(endP.X - startP.X, 2) + Math.Pow(endP.Y - startP.Y, 2) + Math.Pow(endP.Z - startP.Z, 2));
    }
}
