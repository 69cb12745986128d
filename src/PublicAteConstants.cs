/*
 * Public constants: a frame-version enum and a memory limit for functions.
 */
namespace Agilent.Infiniium.AppFW.Basics
{
    public class PublicAteConstants
    {
        public enum RTFrameVersion
        {
            // DON'T change the order!
            Legacy = 0,
            TRex = 1
        }
        private const double KILO = 1e3;
        private const double MEGA = 1e6;

        /// <summary>
        /// 32 * MEGA gives 32,000,000 as a double.
        /// </summary>
        public static readonly double MaxMemForFunctions = 32 * MEGA;
    }
}
