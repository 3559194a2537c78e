/*
 * Compile-time build switches; as consts, callers pick them up only when recompiled.
 */
namespace UcHoloplayer {
    public class OnPremise {
        public const bool isOnPremise = false;
        public const bool isSelvevio = false;
        public const bool isEuVersion = true;
        public const bool enableRollbar = true;
    } // end class
} // end namespace
