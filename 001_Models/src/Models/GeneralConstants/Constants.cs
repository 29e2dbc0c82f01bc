namespace Models.GeneralConstants
{
    /// <summary>
    /// Различные именованные константы
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Минимальная длина значимые для различных геометрических операций
        /// </summary>
        public const double Eps = 1e-8;

        /// <summary>
        /// Минимальный скалярное произведение двух векторов значимое для различных геометрических операций.
        /// </summary>
        public const double EpsForDotProduct = 1e-5;

        /// <summary>
        /// Минимальный угол, значимый для некоторых геометрических операций.
        /// </summary>
        public const double EpsForAnglesInDegrees = 1;

        /// <summary>
        /// Standard and grade names kept as plain string tags. Code comparing them needs the exact
        /// spelling.
        /// </summary>
        public const string REGULARBOLTSTANDARD = "EN15048";
        public const string HIGHSTRENGTHBOLTSTANDARD = "EN14399";
        public const string HIGHSTRENGTHWASHERGRADE = "H";
        public const string REGULARWASHERGRADE = "100HV";
        public const string REGULARWASHERSTANDARD = "EN_ISO7091";
        public const string HIGHSTRENGTHWASHERSTANDARD = "EN14395-5";
        public const string PROFILEGRADEBOLTSTANDARD = "EN1993-1-1";
        public const string REGULARGRADEBOLTSTANDARD = "EN1993-1-8";

        /// <summary>
        /// -1 lies outside any 0-based index, so it can mark "no item". START_ID 0 and END_ID 1 are
        /// distinct from it.
        /// </summary>
        public const int NONE_ID = -1;
        public const int START_ID = 0;
        public const int END_ID = 1;
        /// <summary>
        /// An int, unrelated to HeatingService.Constants.PRECISION, which is the 0.00001 coordinate
        /// tolerance.
        /// </summary>
        public const int PRECISION = 4;

        /// <summary>
        /// Коэфициент перевода градусов в радианы.
        /// </summary>
        public static double DegToRad = 0.0174532925199432957692222222222222222222222222222222;
        /// <summary>
        /// Коэфициент перевода радиан в градусы.
        /// </summary>
        public static double RadToDeg = 57.2957795130823208769401231668338147415623025423486228;
    }
}
