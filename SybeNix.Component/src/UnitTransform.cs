/*
 * Converts lengths between points, inches and centimeters, using 72 points per inch and 2.54
 * centimeters per inch.
 */
namespace SybeNix.Component
{
    internal class UnitTransform
    {
        internal static double InchToPoint(double inch) => inch * 72;

        internal static double PointToInch(double point) => point / 72;

        internal static double CentimeterToInch(double centimeter) => centimeter / 2.54;

        internal static double InchToCentimeter(double inch) => inch * 2.54;

        /// <summary>
        /// Chains through inches: 72 points gives 1 inch, which gives 2.54 centimeters.
        /// </summary>
        internal static double PointToCentimeter(double point) => InchToCentimeter(PointToInch(point));

        internal static double CentimeterToPoint(double centimeter) => InchToPoint(CentimeterToInch(centimeter));
    }
}
