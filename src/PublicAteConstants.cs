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
        /// KILO * KILO gives 32 * 1e6, so 32,000,000; MEGA is not used for this.
        /// </summary>
        public static readonly double MaxMemForFunctions = 32 * KILO * KILO;
    }
}
