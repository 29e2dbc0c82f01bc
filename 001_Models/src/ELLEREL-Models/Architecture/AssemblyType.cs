/*
 * Architecture assembly kinds for walls, floors, roof and parapets; with no Unknown member, an
 * unset value reads as InternalStructure.
 */
namespace Models.Architecture
{
    public enum AssemblyType
    {
        InternalStructure,
        ExternalStructure,
        InternalNonStructure,
        ExternalNonStructure,
        InternalSection,
        Basement,
        Balcony,
        Parapet,
        CurtainParapet,
        SectionBasement,
        TypicalFloor,
        Roof,
        FoundationSlab,
        FasadePanel
    }
}
