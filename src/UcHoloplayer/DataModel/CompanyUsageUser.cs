/*
 * Plain data holder: an identity string plus long sqftUsed and sqftAssigned counters, without a
 * total.
 */
namespace UcHoloplayer.DataModel
{
    public class CompanyUsageUser
    {
        public string identity { get; set; }

        public long sqftUsed { get; set; }

        public long sqftAssigned { get; set; }
    }
}
