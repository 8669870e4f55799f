/*
 * Converts degrees to radians by multiplying by pi over 180.
 */
namespace AngleConversion {
    internal struct AngleMath {
        internal static double ToRadians(double degrees) => 0.017453292519943295 * degrees;
    }
}
