/*
 * Edge group labels covering rooms, openings, circulation, contour and Emptiness, with Unknown as
 * the zero default.
 */
namespace Models.Building.Modular
{
    public enum EdgeGroupEnum
    {
        Unknown,
        Bedroom,
        Window,
        Hallway,
        Door,
        Bathroom,
        Kitchen,
        Opening,
        Rise,
        Contour,
        Storage,
        KitchenLivingDiner,
        Balcony,
        Corridor,
        Lift,
        Stair,
        EnSuite,
        Emptiness
    }
}
