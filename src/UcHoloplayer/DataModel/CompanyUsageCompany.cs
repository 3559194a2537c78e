/*
 * Plain data holder: a companyId string plus long counters sqftUsed, sqftAssigned and sqftTotal,
 * with no logic.
 */
namespace UcHoloplayer.DataModel
{
    public class CompanyUsageCompany
    {
        public string companyId { get; set; }

        public long sqftUsed { get; set; }

        public long sqftAssigned { get; set; }

        public long sqftTotal { get; set; }
    }
}
