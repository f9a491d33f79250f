/*
 * Maps each test type to a fixed integer: fixed-intensity and growth reflex tests 0, tympanometry
 * 5, decay 10, latency 15, the three ETF types 20, 25 and 30, and any other type 100.
 */
namespace Ixtador.Imp.Common.Enums
{
    public static class TestTypeExstentions
    {
        /// <summary>
        /// Fixed-intensity and growth reflex tests share 0, so this value alone does not order them
        /// against each other.
        /// </summary>
        public static int Priority(this TestType testType)
        {
            switch (testType)
            {
                case TestType.Tympanometry:
                    return 5;
                case TestType.ReflexFixedIntensity:
                    return 0;
                case TestType.ReflexGrowth:
                    return 0;
                case TestType.ReflexDecay:
                    return 10;
                case TestType.ReflexLatency:
                    return 15;
                case TestType.EtfIntact:
                    return 20;
                case TestType.EtfPerforated:
                    return 25;
                case TestType.Etf3:
                    return 30;
                default:
                    return 100;
            }
        }
    }
}
