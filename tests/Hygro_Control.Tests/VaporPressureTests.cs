using Xunit;

namespace Hygro_Control.Tests
{
    public class VaporPressureTests
    {
        // Reference values in hPa from the saturation vapour pressure tables of the WMO (2008)
        // guide to meteorological instruments: 6.112 over water and 6.112 over ice at 0 degC,
        // 23.39 over water at 20 degC, 0.1284 over ice at -40 degC.
        [Theory]
        [InlineData(0.0, 6.112, false)]
        [InlineData(20.0, 23.39, false)]
        [InlineData(0.0, 6.112, true)]
        [InlineData(-40.0, 0.1284, true)]
        public void SaturationVaporPressureMatchesTables(double degC, double hPa, bool overIce)
        {
            double value = overIce ? ExtraCalculations.VaporPressIce(degC) : ExtraCalculations.VaporPressLiquid(degC);
            Assert.InRange(value, hPa * 0.998, hPa * 1.002);
        }
    }
}
