/*
 * Plain data holder pairing a company name and id with its user groups.
 */
using ZentaFen.DataModel;
using System.Collections.Generic;

namespace ZentaFen.UI {
    class CreateProjectDropdownsDataModel
    {
        public string companyName;
        public string companyId;
        public List<UserGroup> userGroups;
    }
}
