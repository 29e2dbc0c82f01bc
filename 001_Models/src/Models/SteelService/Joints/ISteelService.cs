/*
 * Joint kinds and variants, plate placement and detailing options, rebuild modes and shear
 * outcomes for steel joints. The first member of each enum holds zero, so Default, Unknown, Top,
 * ExposedSteelEN10025, Round and UnKnown are the values of unset fields.
 */
using Newtonsoft.Json;

namespace Models.SteelService.Joints
{
    public enum JointType
    {
        Default,
        BasePlate,
        FinPlate,
        SimpleBrace,
        ColumnSplice
    }

    public enum JointTypeVariant
    {
        Unknown,
        Simple,
        Notched,
        DoubleNotched,
        CuttedFlanges,
        TeePlateToEndPlate, // Специальный юзкейс
        TeePlateToBrace, // Специальный юзкейс

        BearingColumnSplice, // Несущий стык колонн
    }

    public enum PlateBinding
    {
        Top, // Верхняя привязка
        Middle, // Средняя привязка
        Bottom // Нижняя привязка
    }

    public enum PlateJointDetail
    {
        ExposedSteelEN10025,
        NotExposedSteelEN10025,
        SteelEN10025_5,
    }

    public enum PlateType
    {
        Round, // Круглая пластина
        Polygonal, // Полигончик
    }

    /// <summary>
    /// The value passed as reCreationType to UpdateConfiguration on the joint interfaces. The
    /// splice members come in flange, web and both forms, once for bolts and once for plates.
    /// </summary>
    public enum ReCreationType
    {
        Unknown,
        IncN1ByOne,
        IncN2ToTwo,
        NewConfig,
        NewFinPlate,
        NewBolts,
        NewN1N2,
        NewThicknesses,
        ChangeTeePlateType,

        UpdateFlangeSpliceBolts,
        UpdateWebSpliceBolts,
        UpdateBothSpliceBolts,

        UpdateFlangeSplicePlates,
        UpdateWebSplicePlates,
        UpdateBothSplicePlates
    }

    /// <summary>
    /// Every member other than UnKnown pairs a working mode with its Failed form.
    /// </summary>
    public enum ShearWorkingScheme
    {
        UnKnown,
        ByFriction,
        FrictionFailed,
        ByAnchors,
        AnchorsFailed,
        ByStub,
        StubFailed
    }
}
