using System;

namespace Hygro_Control
{
    /// <summary>
    /// Saturation vapour pressures used for the mixing ratio. Both take degrees Celsius and return
    /// hPa (mb), the unit of the hygrometer's pressure.
    /// </summary>
    public static class ExtraCalculations
    {
        /// <summary>
        /// Over liquid water, from Murphy and Koop (2005), Q. J. R. Meteorol. Soc. 131, eq. 10:
        /// ln(e) = 54.842763 - 6763.22/T - 4.210 ln(T) + 0.000367 T + tanh(0.0415 (T - 218.8))
        /// (53.878 - 1331.22/T - 9.44523 ln(T) + 0.014025 T), e in Pa and T in kelvin.
        /// </summary>
        public static double VaporPressLiquid(double temperatureDegC)
        {
            double t = temperatureDegC + 273.15;
            double lnE = 54.842763 - 6763.22 / t - 4.210 * Math.Log(t) + 0.000367 * t
                + Math.Tanh(0.0415 * (t - 218.8)) * (53.878 - 1331.22 / t - 9.44523 * Math.Log(t) + 0.014025 * t);
            return Math.Exp(lnE) / 100.0;
        }

        /// <summary>
        /// Over ice, from Murphy and Koop (2005), Q. J. R. Meteorol. Soc. 131, eq. 7:
        /// ln(e) = 9.550426 - 5723.265/T + 3.53068 ln(T) - 0.00728332 T, e in Pa and T in kelvin.
        /// </summary>
        public static double VaporPressIce(double temperatureDegC)
        {
            double t = temperatureDegC + 273.15;
            double lnE = 9.550426 - 5723.265 / t + 3.53068 * Math.Log(t) - 0.00728332 * t;
            return Math.Exp(lnE) / 100.0;
        }
    }
}
