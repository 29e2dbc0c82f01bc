/*
 * Shape codes are kept as strings so leading zeros, as in LINE's "01", survive; being const, they
 * are compiled into callers.
 */
namespace Models.ReinforcementService
{
    public static class ShapeCodes
    {
        public const string P_LIKE = "21";
        public const string ANGULAR = "14";
        public const string LINE = "01";
        public const string FROG = "44";
        public const string RECTANGLE = "51";
        public const string TRANS_VERSE = "02";
        public const string SNAKE_LIKE = "26";
        public const string G_LIKE = "11";
    }
}
